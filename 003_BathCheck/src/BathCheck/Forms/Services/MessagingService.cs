/*
 * Passes messages straight through to Xamarin.Forms MessagingCenter with the sender typed as
 * object, with or without a string argument.
 */
using BathCheck.Services;
using System;
using Xamarin.Forms;

namespace BathCheck.Forms.Services
{
    public class MessagingService : IMessagingService
    {
        public void Send(object sender, string message)
        {
            // Because sender is typed object, the message goes out under TSender object, and both
            // Subscribe overloads here listen under that type.
            MessagingCenter.Send(sender, message);
        }

        public void Send(object sender, string message, string args)
        {
            // Only subscribers registered with the Action<object, string> overload receive this
            // form.
            MessagingCenter.Send(sender, message, args);
        }

        public void Subscribe(object subscriber, string message, Action<object> callback)
        {
            MessagingCenter.Subscribe(subscriber, message, callback);
        }

        public void Subscribe(object subscriber, string message, Action<object, string> callback)
        {
            MessagingCenter.Subscribe(subscriber, message, callback);
        }

        public void Unsubscribe(object subscriber, string message)
        {
            // Removes the subscriptions made through either overload.
            MessagingCenter.Unsubscribe<object>(subscriber, message);
            MessagingCenter.Unsubscribe<object, string>(subscriber, message);
        }
    }
}
