/*
 * Platform command holding a list of typed registers; the list reference is stored as passed and
 * stays publicly settable.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;
using System.Collections.Generic;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetPIValuesCommand : IPlatformCommand
    {
        public IList<TypedRegister> Registers { get; set; }

        public SetPIValuesCommand(IList<TypedRegister> registers)
        {
            Registers = registers;
        }
    }
}
