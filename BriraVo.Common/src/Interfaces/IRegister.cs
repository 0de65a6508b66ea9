using System.Collections.Generic;

namespace BriraVo.Common.Interfaces
{
    /// <summary>
    /// A register of the board's map with its named fields.
    /// </summary>
    public interface IRegister
    {
        uint Address { get; set; }

        string Name { get; set; }

        bool IsVisible { get; set; }

        bool IsOTPType { get; set; }

        bool IsGSDATType { get; set; }

        List<INamedRange> Ranges { get; set; }
    }
}
