using BriraVo.Common.Interfaces;

namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// A register address with its data byte.
    /// </summary>
    public class RegisterItem : IRegisterItem
    {
        public uint Address { get; set; }
        public byte Data { get; set; }
    }
}
