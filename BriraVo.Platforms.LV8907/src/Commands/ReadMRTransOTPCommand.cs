/*
 * Carries no data; the command's type alone marks the request.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class ReadMRTransOTPCommand : IPlatformCommand { }
}
