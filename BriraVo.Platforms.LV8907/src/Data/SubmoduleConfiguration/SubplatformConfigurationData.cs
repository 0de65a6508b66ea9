using System.Collections.Generic;

namespace BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration
{
    /// <summary>
    /// A board profile as stored in a profile file (XML).
    /// </summary>
    public class SubplatformConfigurationData
    {
        public string SubplatformId { get; set; }
        public string Name { get; set; }
        public string ProtocolId { get; set; }
        public MotorParameters MotorParameters { get; set; }
        public string TimersProperties { get; set; }
        public List<RegisterConfigurationData> Registers { get; set; }
    }
}
