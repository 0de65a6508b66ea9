namespace BriraVo.LV8907.StandardProtocol.Enums.Communication
{
    /// <summary>
    /// Command codes
    /// </summary>
    public enum CommandCode 
    {
        /// <summary>
        /// No operation
        /// </summary>
        Idle = 0x00,

        /// <summary>
        /// Serial interface
        /// </summary>
        Spi = 0x03,
        /// <summary>
        /// ENOUT output
        /// </summary>
        Enout = 0x04,
        /// <summary>
        /// Device status
        /// </summary>
        PortIn = 0x05,
        /// <summary>
        /// The multi-byte commands 0x0A and 0x0B send back a byte count for data beyond the basic
        /// frame.
        /// </summary>
        LV8961MultByteRegisterRead = 0x0A,
        LV8961MultByteRegisterWrite = 0x0B,
        MultRegisterRead = 0x10,
        MultRegisterWrite = 0x11,
        RegisterRead = 0x12,
        RegisterWrite = 0x13,
        StatusRead = 0x14,
        /// <summary>
        /// Read ADC values
        /// </summary>
        AdcRead = 0x20,
        /// <summary>
        /// PWM signal frequency
        /// </summary>
        Pwm = 0x30,
        /// <summary>
        /// Flywheel
        /// </summary>
        FgRead = 0x31,

        /// <summary>
        /// Save EEPROM
        /// </summary>
        SaveEEPROM = 0x32,

        /// <summary>
        /// Demo state
        /// </summary>
        StartDemo = 0x33,
        /// <summary>
        /// Writes the current registers to the board's MCU, as MCUWrite does.
        /// </summary>
        SaveMCU = 0x34
    }
}
