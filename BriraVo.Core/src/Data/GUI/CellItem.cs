using System.Collections.ObjectModel;
using Prism.Mvvm;

namespace BriraVo.Core.Data.GUI
{
    /// <summary>
    /// One named range of a row as shown in the grid: it starts at Column and covers ColumnSpan
    /// columns. Value and Bits raise a change notification so a bound view follows the board.
    /// </summary>
    public class CellItem : BindableBase
    {
        private byte _value;
        private ObservableCollection<BitItem> _bits;

        public uint RegisterAddress { get; set; }

        public ushort BitNumber { get; set; }

        public int Column { get; set; }

        public int ColumnSpan { get; set; }

        public bool IsVisible { get; set; }

        public bool IsSelected { get; set; }

        public string Name { get; set; }

        public bool IsReadonly { get; set; }

        public bool IsNameGenerated { get; set; }

        public bool IsGrayOut { get; set; }

        public CellsGroup Group { get; set; }

        public byte Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;

                OnPropertyChanged(() => Value);
            }
        }

        public ObservableCollection<BitItem> Bits
        {
            get
            {
                return _bits;
            }
            set
            {
                _bits = value;

                OnPropertyChanged(() => Bits);
            }
        }
    }
}
