using System.Collections.Generic;
using BriraVo.Common.Interfaces;

namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// A register of the applied profile, mapped from the profile's register entries.
    /// </summary>
    public class FullRegister : IRegister
    {
        public uint Address { get; set; }
        public string Name { get; set; }
        public bool IsVisible { get; set; }
        public bool IsOTPType { get; set; }
        public bool IsGSDATType { get; set; }
        public List<INamedRange> Ranges { get; set; }
    }
}
