/*
 * Platform command with no fields, so its type is its message.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class RunCommand : IPlatformCommand
    {
        public RunCommand()
        {
        }
    }
}
