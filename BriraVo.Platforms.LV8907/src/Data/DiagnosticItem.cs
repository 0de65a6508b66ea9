using Prism.Mvvm;

namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// A diagnostic flag as shown in the DUT status list; IsFault raises a change notification.
    /// </summary>
    public class DiagnosticItem : BindableBase
    {
        private bool _isFault;

        public DiagnosticType Type { get; set; }

        public bool IsFault
        {
            get { return _isFault; }
            set
            {
                _isFault = value;
                OnPropertyChanged(() => IsFault);
            }
        }
    }
}
