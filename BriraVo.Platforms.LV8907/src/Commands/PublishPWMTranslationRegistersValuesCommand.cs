/*
 * Platform command with no properties, so its type is the only information it conveys.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class PublishPWMTranslationRegistersValuesCommand : IPlatformCommand
    {
        public PublishPWMTranslationRegistersValuesCommand()
        {
        }
    }
}
