namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Break state
    /// </summary>
    public enum BRKState
    {
        Disable = 0,
        /// <summary>
        /// Enable is 128, the top bit of a byte, so it can be combined into a register value.
        /// </summary>
        Enable = 128
    }
}
