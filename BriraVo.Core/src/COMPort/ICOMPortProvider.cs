using System.Collections.Generic;

namespace BriraVo.Core.COMPort
{
    /// <summary>
    /// Defines method for getting current available com ports
    /// </summary>
    public interface ICOMPortProvider
    {
        /// <summary>
        /// Method for geting current available com ports
        /// </summary>
        /// <returns>Current available com ports</returns>
        IEnumerable<COMPortItem> GetCOMPorts();
    }
}
