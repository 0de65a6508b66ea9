/*
 * Holds the applied profile's identity, protocol id, motor and link values, timer properties text
 * and register map, all as settable properties.
 */
using System.Collections.Generic;

namespace BriraVo.Common.Interfaces
{
    /// <summary>
    /// The profile that is applied now.
    /// </summary>
    public interface ISubplatformBasicConfiguration
    {
        string SubplatformId { get; set; }

        string ProtocolId { get; set; }

        IMotorParameters MotorParameters { get; set; }

        string TimersProperties { get; set; }

        IEnumerable<IRegister> Registers { get; set; }
    }
}
