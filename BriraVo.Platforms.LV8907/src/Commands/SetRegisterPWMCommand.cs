using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    /// <summary>
    /// Command to set register values to Regpwm register.
    /// </summary>
    public class SetRegisterPWMCommand : IPlatformCommand
    {
        /// <summary>
        /// Set or reset brake enable bit.
        /// </summary>
        public bool IsBrakeEnable { get; private set; }

        /// <summary>
        /// Motor DutyCycle.
        /// </summary>
        public uint DutyCycle { get; private set; }

        /// <summary>
        /// Constructor of SetRegisterPWMCommand class.
        /// </summary>
        public SetRegisterPWMCommand(bool isBrakeEnable, uint dutyCycle)
        {
            // Both values are fixed once built; DutyCycle is stored unchecked, so any uint passes
            // through.
            this.IsBrakeEnable = isBrakeEnable;
            this.DutyCycle = dutyCycle;
        }
    }
}
