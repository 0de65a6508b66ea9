namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Demo states
    /// </summary>
    public enum DemoState
    {
        /// <summary>
        /// Demonstrates motor rotation
        /// </summary>
        DemoRunning = 0x01,

        /// <summary>
        /// Standby
        /// </summary>
        DemoStandBy = 0x00
    }
}
