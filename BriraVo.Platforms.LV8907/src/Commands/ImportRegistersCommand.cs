/*
 * Platform command that carries a sequence of register items and leaves Registers publicly
 * settable.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using System.Collections.Generic;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class ImportRegistersCommand : IPlatformCommand
    {
        public IEnumerable<IRegisterItem> Registers { get; set; }
        public ImportRegistersCommand(IEnumerable<IRegisterItem> registers)
        {
            // Only the reference is stored and nothing is enumerated here, so a lazy query runs
            // only when a reader enumerates it.
            Registers = registers;
        }
    }
}
