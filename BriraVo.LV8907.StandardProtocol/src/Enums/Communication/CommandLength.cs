namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Returns command length
    /// </summary>
    public enum CommandLength
    {
        /// <summary>
        /// Default command length
        /// </summary>
        BasicLength = 11
    }
}
