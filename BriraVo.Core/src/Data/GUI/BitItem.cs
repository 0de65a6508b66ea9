using Prism.Mvvm;

namespace BriraVo.Core.Data.GUI
{
    /// <summary>
    /// One bit of a cell; Position counts from the cell's lowest bit.
    /// </summary>
    public class BitItem : BindableBase
    {
        private bool _isHigh;

        public uint RegisterAddress { get; set; }

        public string Name { get; set; }

        public byte Position { get; set; }

        public bool IsHigh
        {
            get
            {
                return _isHigh;
            }
            set
            {
                _isHigh = value;

                OnPropertyChanged(() => IsHigh);
            }
        }

        public bool IsGrayOut { get; set; }

        public bool IsReadonly { get; set; }
    }
}
