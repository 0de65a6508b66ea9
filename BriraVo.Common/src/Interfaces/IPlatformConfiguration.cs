namespace BriraVo.Common.Interfaces
{
    /// <summary>
    /// The applied profile and the serial port to open.
    /// </summary>
    public interface IPlatformConfiguration
    {
        ISubplatformBasicConfiguration Subplatform { get; }

        string PortName { get; set; }
    }
}
