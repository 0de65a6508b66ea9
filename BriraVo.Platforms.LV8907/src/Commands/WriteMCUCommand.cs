/*
 * Has no properties; the command's type is its entire content.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class WriteMCUCommand : IPlatformCommand { }
}
