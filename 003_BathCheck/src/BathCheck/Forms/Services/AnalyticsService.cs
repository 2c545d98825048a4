/*
 * Forwards analytics event names to the injected Firebase analytics wrapper, logging and
 * swallowing any exception so that a failed analytics call never reaches the caller.
 */
using BathCheck.Services;
using SolvaNex.Toolkit.Core.Utilities;
using System;

namespace BathCheck.Forms.Services
{
    public class AnalyticsService : IAnalyticsService
    {
        private IFirebaseAnalytics _firebaseAnalytics;

        public AnalyticsService(IFirebaseAnalytics firebaseAnalytics)
        {
            _firebaseAnalytics = firebaseAnalytics;
        }

        public void LogEvent(string eventName)
        {
            try
            {
                _firebaseAnalytics.LogEvent(eventName);
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }
    }
}
