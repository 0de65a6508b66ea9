using System.Collections.Generic;
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetRegistersGroupValuesWithRECALCCommand : IPlatformCommand
    {
        /// <summary>
        /// Gets or sets a group of registers to change values.
        /// </summary>
        public IList<TypedRegister> Registers { get; set; }

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        /// <param name="registers">Group of register.</param>
        public SetRegistersGroupValuesWithRECALCCommand(IList<TypedRegister> registers)
        {
            // Keeps the caller's list reference, not a copy, so later edits to that list show
            // here; null is also accepted.
            this.Registers = registers;
        }
    }
}
