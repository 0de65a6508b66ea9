using BriraVo.Common.Interfaces;

namespace BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration
{
    /// <summary>
    /// The motor and link values of a profile.
    /// </summary>
    public class MotorParameters : IMotorParameters
    {
        public int Timeouts { get; set; }
        public int NumberOfPoles { get; set; }
        public double CurrentSenseResistance { get; set; }
    }
}
