// Part of the phone stand-in (stubs/Phone): the phone's UI thread. Work posted by
// Device.BeginInvokeOnMainThread, timers, the animation ticker and awaits on the UI thread runs here,
// one item at a time, in the order it was posted.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Phone
{
    public sealed class UiThread : SynchronizationContext, IDisposable
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _thread;
        private readonly Stopwatch _sinceLastWork = Stopwatch.StartNew();
        private volatile bool _working;

        /// <summary>
        /// Runs after each work item, on the UI thread.
        /// </summary>
        public Action AfterWork { get; set; }

        public UiThread()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>
        /// Queues the action; once the phone is off, what is posted is dropped.
        /// </summary>
        public void Post(Action action)
        {
            try
            {
                _queue.Add(action);
            }
            catch (InvalidOperationException)
            {
            }
        }

        public override void Post(SendOrPostCallback callback, object state) => Post(() => callback(state));

        public override void Send(SendOrPostCallback callback, object state) => Invoke(() => { callback(state); return 0; });

        /// <summary>
        /// Runs the function on the UI thread and waits for its result.
        /// </summary>
        public T Invoke<T>(Func<T> function)
        {
            if (IsCurrent)
            {
                return function();
            }

            var done = new System.Threading.Tasks.TaskCompletionSource<T>();
            Post(() =>
            {
                try
                {
                    done.SetResult(function());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Waits until nothing has been posted or run for the quiet time, or the longest wait ends.
        /// </summary>
        public void WaitIdle(int quietMilliseconds = 150, int longestMilliseconds = 10000)
        {
            var waited = Stopwatch.StartNew();
            while (waited.ElapsedMilliseconds < longestMilliseconds
                   && (_working || _queue.Count > 0 || _sinceLastWork.ElapsedMilliseconds < quietMilliseconds))
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action on the UI thread every interval while it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Post(() =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }), null, interval, interval);
        }

        private void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                _working = true;
                try
                {
                    action();
                    AfterWork?.Invoke();
                }
                catch (Exception e)
                {
                    // An exception that escapes the app's code would end the app on a device; here
                    // it is shown and the phone goes on.
                    Console.WriteLine($"[crash] {e.GetType().Name}: {e.Message}");
                }
                _sinceLastWork.Restart();
                _working = false;
            }
        }

        public void Dispose()
        {
            _queue.CompleteAdding();
        }
    }
}
