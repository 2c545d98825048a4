/*
 * Caches reflection results for the container in two process-wide static dictionaries. Constructor
 * lookup filters and sorts a type's constructors once. Generic lookup closes an open generic type
 * over a requested type's arguments once per pair of types. Later calls return the stored result,
 * and an attribute lets a type choose which constructors are offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TinyIoC
{
    [AttributeUsage(AttributeTargets.Constructor, Inherited = false, AllowMultiple = false)]
    public sealed class TinyIoCConstructorAttribute : Attribute
    {
        public TinyIoCConstructorAttribute() { }
    }

    public static class TinyIoCReflectionCache
    {
        // The caches
        private static readonly SafeDictionary<Type, ConstructorInfo[]> _UsableConstructors = new SafeDictionary<Type, ConstructorInfo[]>();
        private static readonly SafeDictionary<string, Type> _GenericTypes = new SafeDictionary<string, Type>();

        public static IEnumerable<ConstructorInfo> GetUsableConstructors(Type type)
        {
            ConstructorInfo[] ctors;

            if (!_UsableConstructors.TryGetValue(type, out ctors))
            {
                // Keeps public and internal constructors and drops private and plain protected
                // ones, since IsFamily is true only for protected.
                var preferred = type
                    .GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.IsPrivate == false)
                    .Where(x => x.IsFamily == false)
                    .ToList()
                ;

                // Prefer constructor marked with attribute
                var withAttr = preferred.Where(x => x.GetCustomAttributes(typeof(TinyIoCConstructorAttribute), false).Any()).ToList();
                // The attribute narrows the list only when some constructor carries it; otherwise
                // every kept constructor stays a candidate.
                if (withAttr.Any())
                    preferred = withAttr;

                // Most parameters come first: constructors taking 0, 2 and 1 arguments are
                // returned in the order 2, 1, 0.
                ctors = preferred.OrderByDescending(ctor => ctor.GetParameters().Length).ToArray();
                _UsableConstructors[type] = ctors;
            }

            return ctors;
        }

        internal static Type GetGenericImplementationType(Type typeToConstruct, Type requestedType)
        {
            var cacheKey = typeToConstruct.FullName + ":" + requestedType.FullName;

            Type implementationType;
            if (!_GenericTypes.TryGetValue(cacheKey, out implementationType))
            {
                Type[] genericTypeParams = null;

                // A request that is not generic, or that has no type arguments, fails with a
                // resolution error naming the type to construct.
                if (requestedType == null || !requestedType.IsGenericType() || !(genericTypeParams = requestedType.GetGenericArguments()).Any())
                    throw new TinyIoCResolutionException(typeToConstruct);

                // Arguments are taken from requestedType in order, so an open Repo<> requested as
                // IRepo<Foo> becomes Repo<Foo>; MakeGenericType throws if the counts differ.
                implementationType = typeToConstruct.MakeGenericType(genericTypeParams);
                _GenericTypes[cacheKey] = implementationType;
            }
            return implementationType;
        }
    }
}
