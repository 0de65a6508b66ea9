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

        public QueryLooper(Communication.IPlatformStateManager platformStateManager)
        {
            _platformStateManager = platformStateManager;
        }

        public void Start()
        {
            // Storage is cleared before the first poll, so each run starts with no values from the
            // previous one.
            _platformStateManager.ResetStorage();
            _cts = new CancellationTokenSource();
            Task.Run(new Action(Action), _cts.Token);
        }

        public void Stop()
        {
            // The event must be reset before cancelling; otherwise a Set left over from an earlier
            // run would let WaitOne return while the loop is still running.
            _mre.Reset();
            _cts.Cancel();
            // Blocks the caller until the loop exits, so a caller must not be the loop itself or
            // it waits forever.
            _mre.WaitOne();
        }

        private void Action()
        {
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

            // Runs after a normal exit or a cancel, releasing Stop; any other exception skips it
            // and leaves Stop blocked.
            _mre.Set();
        }
    }
}
