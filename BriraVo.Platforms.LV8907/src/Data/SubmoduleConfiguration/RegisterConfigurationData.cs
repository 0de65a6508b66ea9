using System.Collections.Generic;
using BriraVo.Core.Helpers;

namespace BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration
{
    /// <summary>
    /// A register of a profile file with its named ranges; it is mapped to FullRegister when the
    /// profile is applied.
    /// </summary>
    public class RegisterConfigurationData
    {
        public uint Address { get; set; }
        public string Name { get; set; }
        public bool IsVisible { get; set; }
        public bool IsOTPType { get; set; }
        public bool IsGSDATType { get; set; }
        public List<NamedRange> Ranges { get; set; }
    }
}
