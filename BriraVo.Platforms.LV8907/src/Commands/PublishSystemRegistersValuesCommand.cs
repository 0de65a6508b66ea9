/*
 * Platform command with no fields, so its type is all it carries.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class PublishSystemRegistersValuesCommand : IPlatformCommand
    {
        public PublishSystemRegistersValuesCommand()
        {
        }
    }
}
