/*
 * Holds the line settings that SerialPortInterface opens its port with: 8 data bits, no parity,
 * one stop bit and RTS on by default, plus the caller's port name and one timeout used for both
 * reads and writes.
 */
using System.IO.Ports;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    /// <summary>
    /// Provides default serial Settings
    /// </summary>
    internal class SerialSettings
    {
        public SerialSettings(string portName, int timeout)
        {
            // The baud rate is 38400.
            BaudRate = 38400;
            StopBits = StopBits.One;
            DataBits = 8;
            Parity = Parity.None;
            RtsEnable = true;

            PortName = portName;
            Timeout = timeout;
        }

        public int BaudRate { get; set; }

        public Parity Parity { get; set; }

        public int DataBits { get; set; }

        public StopBits StopBits { get; set; }

        public bool RtsEnable { get; set; }

        public string PortName { get; private set; }

        public int Timeout { get; set; }
    }
}
