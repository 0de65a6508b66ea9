namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Diag state
    /// </summary>
    public enum DiagState
    {
        /// <summary>
        /// Diag is low, Error found
        /// </summary>
        Low = 0x00,

        /// <summary>
        /// Diag is high, Ok
        /// </summary>
        High = 0x01
    }
}
