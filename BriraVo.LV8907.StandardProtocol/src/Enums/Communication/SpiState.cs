namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Uart mode
    /// </summary>
    public enum SpiState
    {
        /// <summary>
        /// Disable UART, use SPI
        /// </summary>
        InActive = 0x00,

        /// <summary>
        /// Enable UART, disable SPI
        /// </summary>
        Active = 0x05
    }
}
