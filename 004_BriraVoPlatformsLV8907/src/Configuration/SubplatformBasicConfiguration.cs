namespace BriraVo.Platforms.LV8907.Configuration
{
    using System.Collections.Generic;

    using Common.Interfaces;

    /// <summary>
    /// The applied board profile; empty until SubplatformProvider.PrepareConfiguration fills it.
    /// </summary>
    public class SubplatformBasicConfiguration : ISubplatformBasicConfiguration
    {
        public string SubplatformId { get; set; }
        public string ProtocolId { get; set; }
        public IMotorParameters MotorParameters { get; set; }
        public string TimersProperties { get; set; }
        public IEnumerable<IRegister> Registers { get; set; }
    }
}
