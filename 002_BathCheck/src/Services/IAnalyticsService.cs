/*
 * Contract for recording an analytics event identified only by its name.
 */
namespace BathCheck.Services
{
    public interface IAnalyticsService
    {
        void LogEvent(string eventName);
    }
}
