namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Enout state
    /// </summary>
    public enum EnoutState
    {
        /// <summary>
        /// Standby power mode
        /// </summary>
        StandBy = 0,
        /// <summary>
        /// Running power mode
        /// </summary>
        Running = 1
    }
}
