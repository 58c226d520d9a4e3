// Stands in for the platform's UI thread and dispatcher, which MAUI's platform host gives.
using System.Collections.Concurrent;
using Microsoft.Maui.Dispatching;

namespace WelmeBex.Host;

/// <summary>One thread that runs queued work in order, with a synchronization context so awaits return to it.</summary>
public sealed class HostDispatcher : IDispatcher, IDispatcherProvider
{
    private readonly BlockingCollection<Action> queue = new();
    private readonly Thread thread;

    public HostDispatcher()
    {
        thread = new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new HostSynchronizationContext(this));
            foreach (var action in queue.GetConsumingEnumerable())
            {
                // An exception from queued work is printed and the loop goes on to the next item,
                // unlike a platform UI thread, where an unhandled exception ends the app.
                try { action(); }
                catch (Exception ex) { Console.Error.WriteLine($"Unhandled: {ex}"); }
            }
        }) { IsBackground = true, Name = "UI" };
        thread.Start();
    }

    public bool IsDispatchRequired => Thread.CurrentThread != thread;

    public bool IsIdle => queue.Count == 0;

    public bool Dispatch(Action action)
    {
        queue.Add(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        _ = Task.Delay(delay).ContinueWith(_ => Dispatch(action), TaskScheduler.Default);
        return true;
    }

    public IDispatcherTimer CreateTimer() => new HostDispatcherTimer(this);

    public IDispatcher? GetForCurrentThread() => IsDispatchRequired ? null : this;

    /// <summary>Runs the function on the UI thread and waits for its task.</summary>
    public Task<T> InvokeAsync<T>(Func<Task<T>> function)
    {
        var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Dispatch(async () =>
        {
            try { completion.SetResult(await function()); }
            catch (Exception ex) { completion.SetException(ex); }
        });
        return completion.Task;
    }

    private sealed class HostSynchronizationContext(HostDispatcher dispatcher) : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object? state) => dispatcher.Dispatch(() => d(state));

        public override void Send(SendOrPostCallback d, object? state)
        {
            if (dispatcher.IsDispatchRequired)
                dispatcher.InvokeAsync(() => { d(state); return Task.FromResult(0); }).Wait();
            else
                d(state);
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    private sealed class HostDispatcherTimer(HostDispatcher dispatcher) : IDispatcherTimer
    {
        private Timer? timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer != null;
        public event EventHandler? Tick;

        public void Start()
        {
            timer ??= new Timer(_ => dispatcher.Dispatch(() =>
            {
                if (!IsRepeating)
                    Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
