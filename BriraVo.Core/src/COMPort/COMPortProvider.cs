using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace BriraVo.Core.COMPort
{
    /// <summary>
    /// Lists the serial ports of this machine; the port name serves as its description too.
    /// </summary>
    public class COMPortProvider : ICOMPortProvider
    {
        public IEnumerable<COMPortItem> GetCOMPorts()
        {
            return SerialPort.GetPortNames().Select(name => new COMPortItem { Name = name, Description = name }).ToList();
        }
    }
}
