/*
 * Empty command class whose type alone distinguishes it from others.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class WriteNVMCommand : IPlatformCommand { }
}
