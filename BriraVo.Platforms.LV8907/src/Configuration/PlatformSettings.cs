/*
 * Returns fixed strings: "LV8907" for both the name and the directory, and "osc" for the
 * subplatforms extension. No value can change at run time.
 */
namespace BriraVo.Platforms.LV8907.Configuration
{
    using Common.Infrastructure;

    public class PlatformSettings : IPlatformSettings
    {
        public string Name
        {
            get { return "LV8907"; }
        }

        public string Directory
        {
            get { return "LV8907"; }
        }

        public string SubplatformsExtension
        {
            get { return "osc"; }
        }
    }
}
