using BriraVo.Common.Infrastructure;

namespace BriraVo
{
    /// <summary>
    /// Board profiles live in Platforms/&lt;platform folder&gt; beside the program.
    /// </summary>
    public class BriraVoSettings : IBriraVoSettings
    {
        public string PlatformsDirectory
        {
            get { return "Platforms"; }
        }
    }
}
