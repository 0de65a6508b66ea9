/*
 * Shows the OTP-type registers of the applied subplatform as editable rows built once in the
 * constructor. UpdateValues requests the current registers, and the CurrentRegistersEvent handler
 * writes each received value into the rows with that address. ReadCommand sends
 * ReadMRTransOTPCommand. WriteCommand asks for confirmation, turns each row back into an address
 * and data pair and sends them all in one command. OTPStatusChangedEvent fills ErrorCode, CRC and
 * Seed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Core.Data.GUI;
using BriraVo.Core.Helpers;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Commands;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Windows.OTPWindow
{
    /// <summary>
    /// Tab view model for the OTP memory: Read converts the main registers into the OTP image
    /// (MR to OTP) and shows it, Write burns the shown image after a confirmation.
    /// </summary>
    public class OTPViewModel : TabViewModelBase
    {
        private readonly ICurrentPlatform _currentPlatform;
        private byte _errorCode;
        private byte _crc;
        private byte _seed;

        public ObservableCollection<RowItem> Rows { get; private set; }

        public byte ErrorCode { get { return _errorCode; } set { _errorCode = value; OnPropertyChanged(() => ErrorCode); } }

        public byte CRC { get { return _crc; } set { _crc = value; OnPropertyChanged(() => CRC); } }

        public byte Seed { get { return _seed; } set { _seed = value; OnPropertyChanged(() => Seed); } }

        public ICommand ReadCommand { get; private set; }

        public ICommand WriteCommand { get; private set; }

        public OTPViewModel(OTPView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform, IPlatformConfiguration configuration)
            : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;

            // The row set is fixed here; later handlers only change the values of existing rows,
            // never add or remove rows.
            var otpRegisters = configuration.Subplatform.Registers.Where(e => e.IsOTPType);
            Rows = new ObservableCollection<RowItem>(RegistersConverter.ConvertRegistersToRowItems(otpRegisters));

            ReadCommand = new DelegateCommand(() => _currentPlatform.Send(new ReadMRTransOTPCommand()));
            WriteCommand = new DelegateCommand(WriteAction);

            Init();
        }

        public override string Header
        {
            get { return "OTP"; }
        }

        protected override void UpdateValues()
        {
            _currentPlatform.Send(new GetCurrentRegistersCommand());
        }

        private void WriteAction()
        {
            // If the user declines, the method returns before any item is built or sent.
            if (!MessageBoxService.Confirm("Write the OTP memory? It can be written only once."))
                return;

            // Each row's value is read from its current fields through GetRegisterValue, so what
            // is written is exactly what the rows show at confirmation.
            var items = Rows.Select(row => (IRegisterItem)new RegisterItem { Address = row.Address, Data = RegistersConverter.GetRegisterValue(row) }).ToList();
            _currentPlatform.Send(new WriteOTPDataCommand(items));
        }

        protected override void SubscribeEvents()
        {
            EventAggregator.GetEvent<CurrentRegistersEvent>().Subscribe(CurrentRegistersReceived);
            EventAggregator.GetEvent<OTPStatusChangedEvent>().Subscribe(OTPStatusChanged);
        }

        protected override void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<CurrentRegistersEvent>().Unsubscribe(CurrentRegistersReceived);
            EventAggregator.GetEvent<OTPStatusChangedEvent>().Unsubscribe(OTPStatusChanged);
        }

        private void CurrentRegistersReceived(IEnumerable<IRegisterItem> registers)
        {
            // ToList enumerates the received sequence once before the rows are touched.
            foreach (var item in registers.ToList())
            {
                // Items whose address matches no row are ignored; if several rows share an
                // address, each of them receives the value.
                foreach (var row in Rows.Where(e => e.Address == item.Address))
                    RegistersConverter.SetRegisterValue(row, item.Data);
            }
        }

        /// <summary>
        /// The three status values are copied into properties, each raising its own change
        /// notification.
        /// </summary>
        private void OTPStatusChanged(OTPStatusData data)
        {
            ErrorCode = data.errorcode;
            CRC = data.crc;
            Seed = data.seed;
        }
    }
}
