using System;

namespace BriraVo.Common.Exceptions
{
    /// <summary>
    /// Thrown when a register value or name does not fit the register map.
    /// </summary>
    public class InvalidRegisterConfigurationException : Exception
    {
        public InvalidRegisterConfigurationException(string message)
            : base(message)
        {
        }
    }
}
