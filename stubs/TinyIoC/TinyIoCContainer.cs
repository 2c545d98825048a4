// Stand-in for the rest of the TinyIoC container, which is not served as a package. It is
// compiled into the BathCheck assembly beside the pieces in 002_BathCheck/src/TinyIoC and holds
// only what the app calls: registration, singletons and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TinyIoC
{
    public sealed class TinyIoCContainer
    {
        public static TinyIoCContainer Current { get; } = new TinyIoCContainer();

        private readonly SafeDictionary<Type, RegisterOptions> _registrations = new SafeDictionary<Type, RegisterOptions>();

        /// <summary>
        /// Registers a concrete type, built anew on each resolve. A later registration of the same
        /// type replaces the earlier one.
        /// </summary>
        public RegisterOptions Register<TRegister>() where TRegister : class
        {
            return _registrations[typeof(TRegister)] = new RegisterOptions(typeof(TRegister), null);
        }

        public RegisterOptions Register<TRegister, TImplementation>() where TRegister : class where TImplementation : class, TRegister
        {
            return _registrations[typeof(TRegister)] = new RegisterOptions(typeof(TImplementation), null);
        }

        /// <summary>
        /// Registers an instance that every resolve of TRegister returns.
        /// </summary>
        public RegisterOptions Register<TRegister>(TRegister instance) where TRegister : class
        {
            return _registrations[typeof(TRegister)] = new RegisterOptions(instance.GetType(), instance);
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        private object Resolve(Type type)
        {
            if (_registrations.TryGetValue(type, out var registration))
            {
                return registration.GetObject(this);
            }

            if (type.IsAbstract || type.IsInterface)
            {
                throw new TinyIoCResolutionException(type);
            }

            return Construct(type);
        }

        private bool CanResolve(Type type)
        {
            return _registrations.TryGetValue(type, out _) || (!type.IsAbstract && !type.IsInterface && !type.IsPrimitive && type != typeof(string));
        }

        internal object Construct(Type type)
        {
            // The constructor with the most parameters that can all be resolved is used.
            var constructor = TinyIoCReflectionCache.GetUsableConstructors(type)
                .FirstOrDefault(ctor => ctor.GetParameters().All(p => CanResolve(p.ParameterType)));

            if (constructor == null)
            {
                throw new TinyIoCResolutionException(type);
            }

            var arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }

    public sealed class RegisterOptions
    {
        private readonly Type _implementation;
        private readonly object _lock = new object();
        private object _instance;
        private bool _isSingleton;

        internal RegisterOptions(Type implementation, object instance)
        {
            _implementation = implementation;
            _instance = instance;
            _isSingleton = instance != null;
        }

        /// <summary>
        /// The first resolve builds the instance, and every later one returns it.
        /// </summary>
        public RegisterOptions AsSingleton()
        {
            _isSingleton = true;
            return this;
        }

        internal object GetObject(TinyIoCContainer container)
        {
            if (!_isSingleton)
            {
                return container.Construct(_implementation);
            }

            lock (_lock)
            {
                return _instance ??= container.Construct(_implementation);
            }
        }
    }

    public class TinyIoCResolutionException : Exception
    {
        public TinyIoCResolutionException(Type type) : base($"Unable to resolve type: {type.FullName}")
        {
        }
    }

    /// <summary>
    /// A dictionary whose reads and writes are locked, so the container can be used from any
    /// thread.
    /// </summary>
    public class SafeDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dictionary = new Dictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            set
            {
                lock (_dictionary)
                {
                    _dictionary[key] = value;
                }
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (_dictionary)
            {
                return _dictionary.TryGetValue(key, out value);
            }
        }
    }

    public static class TypeExtensions
    {
        public static bool IsGenericType(this Type type)
        {
            return type.IsGenericType;
        }
    }
}
