/*
 * Starts one background STA thread that runs a Windows Forms message loop, and runs async test
 * bodies on it so their awaits resume on that thread. Completion or failure is passed back through
 * a TaskCompletionSource, with a 60-second limit.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galtaVia.Tests
{
    /// <summary>
    /// Runs test bodies on one Windows Forms thread with its message loop, as the host does.
    /// </summary>
    static class Ui
    {
        static readonly SynchronizationContext Context = StartLoop();

        static SynchronizationContext StartLoop()
        {
            SynchronizationContext context = null;
            // StartLoop blocks on this until the thread has installed its context, so it never
            // returns null.
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                ready.Set();
                // With no form, the loop keeps running; IsBackground lets the test process exit
                // anyway.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return context;
        }

        public static async Task Run(Func<Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            // The posted lambda is async void, so its exceptions are caught here and passed on
            // through done.
            Context.Post(async _ =>
            {
                try
                {
                    await body();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            }, null);
            // On timeout the body keeps running on the loop thread.
            if (await Task.WhenAny(done.Task, Task.Delay(60000)) != done.Task)
            {
                throw new TimeoutException();
            }
            // Rethrows the body's exception, if there was one.
            await done.Task;
        }
    }
}
