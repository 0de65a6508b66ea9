/*
 * Holds a PWM enable state with 16-bit frequency and duty, the same fields that GetPwm takes.
 */
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Rows
{
    internal class PwmRow
    {
        public PWMState PwmEna { get; set; }
        public short PwmFreq { get; set; }
        public short Duty { get; set; }
    }
}
