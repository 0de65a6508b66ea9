namespace BriraVo.Common.Interfaces
{
    /// <summary>
    /// A register address with its data byte.
    /// </summary>
    public interface IRegisterItem
    {
        uint Address { get; set; }

        byte Data { get; }
    }
}
