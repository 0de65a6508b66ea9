/*
 * Settable IRegister holding an address, a name, visibility and type flags, and a list of named
 * ranges that starts null.
 */
using BriraVo.Common.Interfaces;
using System.Collections.Generic;

namespace BriraVo.Core.Helpers
{
    public class Register : IRegister
    {
        public uint Address { get; set; }

        public string Name { get; set; }

        public bool IsVisible { get; set; }

        public bool IsOTPType { get; set; }

        public bool IsGSDATType { get; set; }

        public List<INamedRange> Ranges { get; set; }
    }
}
