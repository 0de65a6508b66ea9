/*
 * Platform command that carries a PWM enable flag, a frequency and a duty cycle; the constructor
 * stores them without any range check.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetPWMCommand : IPlatformCommand
    {
        public bool IsEnable { get; private set; }
        /// <summary>
        /// As a short, Frequency ranges from -32768 to 32767.
        /// </summary>
        public short Frequency { get; private set; }
        public double DutyCycle { get; private set; }

        public SetPWMCommand(bool isEnable, short frequency, double dutyCycle)
        {
            IsEnable = isEnable;
            Frequency = frequency;
            DutyCycle = dutyCycle;
        }
    }
}
