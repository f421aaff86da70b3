// Part of the phone stand-in: the app's UI thread, its dispatcher and its synchronization context.
using System.Collections.Concurrent;
using Microsoft.Maui.Dispatching;

namespace TornMentEdition.Host;

/// <summary>
/// One thread that runs every piece of the app's UI work in order, as the phone's main thread
/// does; awaits started on it come back to it.
/// </summary>
public sealed class UiThread : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    readonly BlockingCollection<Action> queue = new();
    readonly Thread thread;
    long lastWork = Environment.TickCount64;
    int busy;

    public UiThread()
    {
        thread = new Thread(Loop) { IsBackground = true, Name = "ui" };
        thread.Start();
    }

    void Loop()
    {
        SetSynchronizationContext(this);
        foreach (var work in queue.GetConsumingEnumerable())
        {
            Interlocked.Exchange(ref busy, 1);
            try { work(); }
            catch (Exception e) { Console.Error.WriteLine("ui: " + e); }
            finally
            {
                lastWork = Environment.TickCount64;
                Interlocked.Exchange(ref busy, 0);
            }
        }
    }

    /// <summary>
    /// Milliseconds since the thread last did any work (0 while work waits or runs).
    /// </summary>
    public long IdleFor => queue.Count > 0 || busy == 1 ? 0 : Environment.TickCount64 - lastWork;

    int operations;

    /// <summary>
    /// The app's async void methods (its loads) started on this thread and not yet finished.
    /// </summary>
    public int Operations => operations;

    public override void OperationStarted() => Interlocked.Increment(ref operations);

    public override void OperationCompleted() => Interlocked.Decrement(ref operations);

    public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

    public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

    /// <summary>
    /// Runs the function on the UI thread and waits for its result.
    /// </summary>
    public T Invoke<T>(Func<T> f)
    {
        if (Thread.CurrentThread == thread) return f();
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        queue.Add(() =>
        {
            try { done.SetResult(f()); }
            catch (Exception e) { done.SetException(e); }
        });
        return done.Task.GetAwaiter().GetResult();
    }

    public void Invoke(Action a) => Invoke(() => { a(); return true; });

    public bool IsDispatchRequired => Thread.CurrentThread != thread;

    public bool Dispatch(Action action)
    {
        queue.Add(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => queue.Add(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    public IDispatcher GetForCurrentThread() => this;

    sealed class Timer : IDispatcherTimer
    {
        readonly UiThread ui;
        System.Threading.Timer timer;

        public Timer(UiThread ui) => this.ui = ui;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer != null;
        public event EventHandler Tick;

        public void Start()
        {
            timer?.Dispose();
            timer = new System.Threading.Timer(_ => ui.Dispatch(() =>
            {
                if (!IsRepeating) Stop();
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
