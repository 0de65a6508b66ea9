/*
 * Holds the shared platform settings: a subplatform configuration created in the constructor, and
 * a port name that stays null until set.
 */
namespace BriraVo.Platforms.LV8907.Configuration
{
    using Common.Interfaces;

    public class PlatformConfiguration : IPlatformConfiguration
    {
        public PlatformConfiguration()
        {
            Subplatform = new SubplatformBasicConfiguration();
        }
        public ISubplatformBasicConfiguration Subplatform { get; set; }
        public string PortName { get; set; }
    }
}
