/*
 * Reports success when any reply bytes at all were received.
 */
namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class IdleResult: CommandResult
    {
        public bool GetStatus()
        {
            return Result != null && Result.Length != 0;
        }
    }
}
