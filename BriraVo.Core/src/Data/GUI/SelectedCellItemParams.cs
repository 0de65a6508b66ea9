/*
 * Carries a selected cell's register address and bit number, along with its read-only and
 * grayed-out modes.
 */
namespace BriraVo.Core.Data.GUI
{
    public class SelectedCellItemParams
    {
        public uint RegisterAddress { get; set; }

        public int BitNumber { get; set; }

        public bool IsReadonlyMode { get; set; }

        public bool IsGrayOutMode { get; set; }
    }
}
