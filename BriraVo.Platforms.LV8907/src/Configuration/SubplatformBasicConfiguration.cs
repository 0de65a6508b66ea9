namespace BriraVo.Platforms.LV8907.Configuration
{
    using System.Collections.Generic;

    using Common.Interfaces;

    using Data.SubmoduleConfiguration;

    /// <summary>
    /// The applied board profile; empty, with blank motor parameters, until
    /// SubplatformProvider.PrepareConfiguration fills it.
    /// </summary>
    public class SubplatformBasicConfiguration : ISubplatformBasicConfiguration
    {
        public string SubplatformId { get; set; }
        public string ProtocolId { get; set; }
        public IMotorParameters MotorParameters { get; set; } = new MotorParameters();
        public string TimersProperties { get; set; }
        public IEnumerable<IRegister> Registers { get; set; }
    }
}
