/*
 * Platform command holding a list of typed registers; the reference is kept as passed, so later
 * changes by the caller show through.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;
using System.Collections.Generic;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetRegistersGroupValuesCommand : IPlatformCommand
    {
        public IList<TypedRegister> Registers { get; set; }

        public SetRegistersGroupValuesCommand(IList<TypedRegister> registers)
        {
            Registers = registers;
        }
    }
}
