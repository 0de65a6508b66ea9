using BriraVo.Common.Interfaces;
using BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Windows.MotorParametersWindow
{
    /// <summary>
    /// Tab view model for the motor parameters of the applied profile. They only drive the
    /// program's own conversions (speed, current) and the serial timeout, so nothing is sent to
    /// the board: UpdateAction writes them into the configuration.
    /// </summary>
    public class MotorParametersViewModel : TabViewModelBase
    {
        private readonly IPlatformConfiguration _configuration;

        private int _numberOfPoles;

        private double _currentSenseResistance;

        private int _timeouts;

        public int NumberOfPoles { get { return _numberOfPoles; } set { _numberOfPoles = value; OnPropertyChanged(() => NumberOfPoles); } }

        public double CurrentSenseResistance { get { return _currentSenseResistance; } set { _currentSenseResistance = value; OnPropertyChanged(() => CurrentSenseResistance); } }

        public int Timeouts { get { return _timeouts; } set { _timeouts = value; OnPropertyChanged(() => Timeouts); } }

        public MotorParametersViewModel(MotorParametersView view, IEventAggregator eventAggregator, IPlatformConfiguration configuration)
            : base(view, eventAggregator)
        {
            _configuration = configuration;

            Init();
            UpdateValues();
        }

        public override string Header
        {
            get { return "GUI Parameters"; }
        }

        /// <summary>
        /// Shows the values of the applied profile; in edit mode the user's fields stay as they
        /// are.
        /// </summary>
        protected override void UpdateValues()
        {
            if (IsEditMode)
                return;

            var parameters = _configuration.Subplatform.MotorParameters;

            NumberOfPoles = parameters.NumberOfPoles;
            CurrentSenseResistance = parameters.CurrentSenseResistance;
            Timeouts = parameters.Timeouts;
        }

        protected override void UpdateAction()
        {
            base.UpdateAction();

            _configuration.Subplatform.MotorParameters = new MotorParameters
            {
                NumberOfPoles = NumberOfPoles,
                CurrentSenseResistance = CurrentSenseResistance,
                Timeouts = Timeouts
            };
        }

        protected override void SubscribeEvents()
        {
            EventAggregator.GetEvent<SubplatformChangedEvent>().Subscribe(SubplatformChanged);
        }

        protected override void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<SubplatformChangedEvent>().Unsubscribe(SubplatformChanged);
        }

        private void SubplatformChanged(object notUsed)
        {
            UpdateValues();
        }
    }
}
