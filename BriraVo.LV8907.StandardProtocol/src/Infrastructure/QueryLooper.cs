using System;
using System.Threading;
using System.Threading.Tasks;

namespace BriraVo.LV8907.StandardProtocol.Infrastructure
{
    /// <summary>
    /// Runs the polling cycle on a background task until Stop is called.
    /// </summary>
    internal class QueryLooper
    {
        private readonly Communication.IPlatformStateManager _platformStateManager;
        private CancellationTokenSource _cts;
        private readonly ManualResetEvent _mre = new ManualResetEvent(false);
        private int _loopThreadId;

        public QueryLooper(Communication.IPlatformStateManager platformStateManager)
        {
            _platformStateManager = platformStateManager;
        }

        public void Start()
        {
            // Storage is cleared before the first poll, so each run starts with no values from the
            // previous one.
            _platformStateManager.ResetStorage();
            // Reset here rather than in Stop, so a Set left over from an earlier run is cleared
            // and a second Stop still finds the loop's Set.
            _mre.Reset();
            _cts = new CancellationTokenSource();
            // Not given the token: a Stop that comes before the task starts must still find the
            // loop's Set, so the loop always runs and sees the cancel itself.
            Task.Run(PollLoop);
        }

        public void Stop()
        {
            _cts.Cancel();
            // Blocks the caller until the loop exits. The loop itself gets here when the board goes
            // offline under it (offline leads to Uninitialize); it must not wait for itself.
            if (Thread.CurrentThread.ManagedThreadId != _loopThreadId)
                _mre.WaitOne();
        }

        private void PollLoop()
        {
            _loopThreadId = Thread.CurrentThread.ManagedThreadId;
            try
            {
                // Cancellation is checked after every step, so Stop waits for at most the command
                // currently in progress.
                while (!_cts.IsCancellationRequested)
                {
                    _platformStateManager.Idle();
                    _cts.Token.ThrowIfCancellationRequested();
                    _platformStateManager.Portin();
                    _cts.Token.ThrowIfCancellationRequested();
                    _platformStateManager.StatusRead();
                    _cts.Token.ThrowIfCancellationRequested();
                    _platformStateManager.AdcRead();
                    _cts.Token.ThrowIfCancellationRequested();
                    _platformStateManager.FgRead();
                    _cts.Token.ThrowIfCancellationRequested();
                    _platformStateManager.MultiRegisterRead(1);
                    _cts.Token.ThrowIfCancellationRequested();
                    _platformStateManager.MultiRegisterRead(2);
                    _cts.Token.ThrowIfCancellationRequested();
                    _cts.Token.ThrowIfCancellationRequested();

                    // Register addresses come from the current state on every pass, so a change to
                    // the rows takes effect on the next cycle.
                    var state = _platformStateManager.GetCurentState();
                    _cts.Token.ThrowIfCancellationRequested();
                    var registers = state.Registers.RegisterRows;
                    _cts.Token.ThrowIfCancellationRequested();
                    foreach (var row in registers)
                    {
                        _platformStateManager.RegisterRead(row.Address);
                        _cts.Token.ThrowIfCancellationRequested();
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Releases Stop however the loop ends, an exception included.
                _mre.Set();
            }
        }
    }
}
