namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Represent status register state on when status read command results
    /// </summary>
    public enum DeviceStatusRegister
    {
        /// <summary>
        /// REGISTER D0 (0x02)
        /// </summary>
        D0 = 0x0201,

        /// <summary>
        /// REGISTER_D1(0x03)
        /// </summary>
        D1 = 0x0202,

        /// <summary>
        /// REGISTER_D2(0x04)
        /// </summary>
        D2 = 0x0203
    }
}
