using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    /// <summary>
    /// Command to stop motor demo.
    /// </summary>
    public class StopDemoCommand : IPlatformCommand
    {
    }
}
