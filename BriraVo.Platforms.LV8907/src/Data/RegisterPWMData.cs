/*
 * Pairs a brake flag with an unsigned duty cycle, without any validation.
 */
namespace BriraVo.Platforms.LV8907.Data
{
    public class RegisterPWMData
    {
        public bool IsBrakeEnabled { get; set; }
        public uint DutyCycle { get; set; }
    }
}
