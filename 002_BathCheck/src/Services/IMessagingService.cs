/*
 * Publish-subscribe contract where subscriptions are keyed by a subscriber object and a message
 * string, with overloads whose callbacks or sends carry an extra string.
 */
using System;
namespace BathCheck.Services
{
    public interface IMessagingService
    {
        void Subscribe(object subscriber, string message, Action<object> callback);

        void Subscribe(object subscriber, string message, Action<object, string> callback);

        /// <summary>
        /// Unsubscribing takes no callback, so only the subscriber and message pair identify what
        /// is removed.
        /// </summary>
        void Unsubscribe(object subscriber, string message);

        void Send(object sender, string message);

        void Send(object sender, string message, string args);
    }
}
