using System;

namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// A value for the register field named by Type (a type of Data.Registers).
    /// </summary>
    public class TypedRegister
    {
        public Type Type { get; set; }
        public byte Value { get; set; }
    }
}
