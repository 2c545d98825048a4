/*
 * Declares a disposable analytics contract covering event logging, user identity and properties,
 * session timeout, data reset and switching collection on or off.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace BathCheck.Forms.Services
{
    public interface IFirebaseAnalytics : IDisposable
    {
        Task<String> GetAppInstanceIdAsync();

        void LogEvent(String eventName, IDictionary<String, Object> parameters);

        void LogEvent(String eventName, params (String name, Object value)[] parameters);

        void SetUserId(string id);

        void SetUserProperty(String name, string value);

        void SetSessionTimoutDuration(TimeSpan duration);

        void ResetAnalyticsData();

        /// <summary>
        /// Write-only, so callers can switch collection but cannot read its current state.
        /// </summary>
        bool IsAnalyticsCollectionEnabled { set; }
    }
}
