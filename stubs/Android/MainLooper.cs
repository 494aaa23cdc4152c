// Stand-in for the Android main looper under Xamarin.Forms: the main thread's queue of actions and
// timers, and the synchronization context that brings the main thread's awaits back to it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class MainLooper
    {
        readonly object gate = new object();
        readonly List<(DateTime Due, long Order, Action Action)> queue = new List<(DateTime, long, Action)>();
        long nextOrder;
        int mainThreadId = -1;

        public bool IsMainThread => Environment.CurrentManagedThreadId == mainThreadId;

        public void AttachToCurrentThread()
        {
            mainThreadId = Environment.CurrentManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
        }

        public void Post(Action action) => PostDelayed(action, TimeSpan.Zero);

        public void PostDelayed(Action action, TimeSpan delay)
        {
            lock (gate)
            {
                queue.Add((DateTime.UtcNow + delay, nextOrder++, action));
                Monitor.PulseAll(gate);
            }
        }

        public int Pump(TimeSpan wait)
        {
            long batchEnd;
            lock (gate)
            {
                var deadline = DateTime.UtcNow + wait;
                while (true)
                {
                    var now = DateTime.UtcNow;
                    var next = NextDue();
                    if (next <= now)
                        break;
                    var until = next < deadline ? next.Value : deadline;
                    if (until <= now)
                        break;
                    Monitor.Wait(gate, until - now);
                }
                batchEnd = nextOrder;
            }

            // One at a time, so an action that throws leaves the rest queued.
            var ran = 0;
            while (true)
            {
                Action action;
                lock (gate)
                {
                    var now = DateTime.UtcNow;
                    var index = queue.FindIndex(item => item.Due <= now && item.Order < batchEnd);
                    if (index < 0)
                        return ran;
                    action = queue[index].Action;
                    queue.RemoveAt(index);
                }
                ran++;
                action();
            }
        }

        DateTime? NextDue()
        {
            DateTime? next = null;
            foreach (var item in queue)
                if (next == null || item.Due < next)
                    next = item.Due;
            return next;
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly MainLooper looper;

            public LooperSynchronizationContext(MainLooper looper)
            {
                this.looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsMainThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    looper.Post(() =>
                    {
                        try { d(state); }
                        finally { done.Set(); }
                    });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
