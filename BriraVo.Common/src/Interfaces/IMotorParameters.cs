namespace BriraVo.Common.Interfaces
{
    /// <summary>
    /// The motor and link values of a profile.
    /// </summary>
    public interface IMotorParameters
    {
        /// <summary>
        /// Serial read and write timeout in milliseconds.
        /// </summary>
        int Timeouts { get; }

        int NumberOfPoles { get; }

        /// <summary>
        /// Current sense resistance in milliohms.
        /// </summary>
        double CurrentSenseResistance { get; }
    }
}
