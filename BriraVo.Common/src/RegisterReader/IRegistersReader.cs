using System.Collections.Generic;
using BriraVo.Common.Interfaces;

namespace BriraVo.Common.RegisterReader
{
    /// <summary>
    /// Reads register items from the lines of a file.
    /// </summary>
    public interface IRegistersReader
    {
        IEnumerable<IRegisterItem> GetItems(string[] data);
    }
}
