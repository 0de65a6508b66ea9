namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// PWN States
    /// </summary>
    public enum PWMState
    {
        /// <summary>
        /// Pause
        /// </summary>
        Disable = 0,

        /// <summary>
        /// Run
        /// </summary>
        Enable = 1
    }
}
