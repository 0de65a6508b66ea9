/*
 * Keeps a grid of register rows in step with the board and turns user actions into platform
 * commands. The rows are built once from the configured registers. After that they change only
 * when one of two events arrives: BitByteRegisterValueChangedEvent updates the cells of one named
 * range, and CurrentRegistersEvent overwrites whole rows. The write commands do not touch the rows
 * themselves. RowValue mirrors the selected row and is recomputed whenever an update reaches that
 * row's address. Export takes two steps: ExportAction sets a flag and asks for the registers, and
 * the next CurrentRegistersEvent both refreshes the grid and writes the CSV.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Common.RegisterReader;
using BriraVo.Core.CSVBuilder;
using BriraVo.Core.Data.GUI;
using BriraVo.Core.Extensions;
using BriraVo.Core.Helpers;
using BriraVo.Core.Services;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Commands;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Windows.RegistersSettingsWindow
{
    /// <summary>
    /// Tab view model for the register map: one row per register of the applied profile, one
    /// cell per named range. A bit click writes its range, the row value box writes the whole
    /// register, and the registers can be imported from and exported to a CSV file.
    /// </summary>
    public class RegistersSettingsViewModel : TabViewModelBase
    {
        private readonly ICurrentPlatform _currentPlatform;
        private readonly IPathProvider _pathProvider;
        private readonly IFileService _fileService;
        private readonly IRegistersReader _registersReader;
        private RowItem _selectedRow;
        /// <summary>
        /// Holds the user's edit until WriteRowValueAction sends it. An update for the selected
        /// address overwrites it, so an edit that was not sent is lost.
        /// </summary>
        private byte _rowValue;

        /// <summary>
        /// Set by the export command; the next CurrentRegistersEvent is then written to a file.
        /// </summary>
        private bool _isExportRequested;

        public ObservableCollection<RowItem> Rows { get; private set; }

        /// <summary>
        /// Selecting a row loads RowValue from that row's cells. Clearing the selection to null
        /// leaves the last RowValue in place.
        /// </summary>
        public RowItem SelectedRow
        {
            get { return _selectedRow; }
            set
            {
                _selectedRow = value;
                OnPropertyChanged(() => SelectedRow);
                if (value != null)
                    RowValue = RegistersConverter.GetRegisterValue(value);
            }
        }

        public byte RowValue { get { return _rowValue; } set { _rowValue = value; OnPropertyChanged(() => RowValue); } }

        /// <summary>
        /// The command parameter is the clicked BitItem. Its register address and range name select
        /// the cell whose value is flipped.
        /// </summary>
        public ICommand SetBitCommand { get; private set; }

        public ICommand WriteRowValueCommand { get; private set; }

        public ICommand ImportCommand { get; private set; }

        public ICommand ExportCommand { get; private set; }

        public RegistersSettingsViewModel(RegistersSettingsView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform,
            IPlatformConfiguration configuration, IPathProvider pathProvider, IFileService fileService, IRegistersReader registersReader)
            : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;
            _pathProvider = pathProvider;
            _fileService = fileService;
            _registersReader = registersReader;

            // This list is filled only here, so an instance always shows the profile that was
            // applied when it was resolved.
            Rows = new ObservableCollection<RowItem>(RegistersConverter.ConvertRegistersToRowItems(configuration.Subplatform.Registers));

            SetBitCommand = new DelegateCommand<BitItem>(bit => SetBitAction(new SetBitParams { RegisterAddress = bit.RegisterAddress, NamedRange = bit.Name, BitItem = bit }));
            WriteRowValueCommand = new DelegateCommand(WriteRowValueAction);
            ImportCommand = new DelegateCommand(ImportAction);
            ExportCommand = new DelegateCommand(ExportAction);

            Init();
        }

        public override string Header
        {
            get { return "Register Map"; }
        }

        /// <summary>
        /// The reply comes back as CurrentRegistersEvent. Unless an export is pending, it only
        /// refreshes the rows.
        /// </summary>
        protected override void UpdateValues()
        {
            _currentPlatform.Send(new GetCurrentRegistersCommand());
        }

        protected override void SubscribeEvents()
        {
            EventAggregator.GetEvent<BitByteRegisterValueChangedEvent>().Subscribe(BitByteRegisterValueChanged);
            EventAggregator.GetEvent<CurrentRegistersEvent>().Subscribe(CurrentRegistersReceived);
        }

        protected override void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<BitByteRegisterValueChangedEvent>().Unsubscribe(BitByteRegisterValueChanged);
            EventAggregator.GetEvent<CurrentRegistersEvent>().Unsubscribe(CurrentRegistersReceived);
        }

        /// <summary>
        /// Writes the clicked bit's range with that bit flipped.
        /// </summary>
        private void SetBitAction(SetBitParams setBitParams)
        {
            // Only visible cells are searched. When several rows list the same address and range,
            // the first visible match supplies the current value. If there is no match, First
            // throws.
            var cell = Rows.SelectMany(e => e.Cells)
                .First(e => e.RegisterAddress == setBitParams.RegisterAddress && e.Name == setBitParams.NamedRange && e.IsVisible);
            // The value is relative to the range. For example, a cell value of 0x05 with bit
            // position 1 gives 0x05 ^ 0x02 = 0x07, and with position 0 it gives 0x04.
            var value = (byte)(cell.Value ^ (1 << setBitParams.BitItem.Position));
            _currentPlatform.Send(new RegisterNamedRangeWriteCommand(setBitParams.RegisterAddress, setBitParams.NamedRange, value));
        }

        private void WriteRowValueAction()
        {
            // With no row selected, nothing is sent.
            if (SelectedRow != null)
                _currentPlatform.Send(new RegisterWriteCommand(SelectedRow.Address, RowValue));
        }

        /// <summary>
        /// Reads a CSV file of address and data pairs and writes them to the board; a file the
        /// reader rejects writes nothing.
        /// </summary>
        private void ImportAction()
        {
            var path = _pathProvider.OpenPath(".csv", FileFilters.CSVFiles);
            // An empty path means the dialog was cancelled.
            if (string.IsNullOrWhiteSpace(path))
                return;

            var items = _registersReader.GetItems(_fileService.LoadAllLines(path)).ToList();
            if (items.Any())
                _currentPlatform.Send(new ImportRegistersCommand(items));
        }

        private void ExportAction()
        {
            // The flag is set before sending, so the reply is exported even if it is published
            // while Send is still running.
            _isExportRequested = true;
            _currentPlatform.Send(new GetCurrentRegistersCommand());
        }

        private void BitByteRegisterValueChanged(BitByteRegister register)
        {
            // Every row at this address is updated, but only in cells whose name matches the
            // range. The bit items are rebuilt from the new value, so the bit toggles show it too.
            foreach (var cell in Rows.Where(e => e.Address == register.RegisterAddress).SelectMany(e => e.Cells).Where(e => e.Name == register.NamedRangeName))
            {
                cell.Value = register.Value;
                cell.CreateBitItems(register.Value);
            }
            UpdateSelectedRowValue(register.RegisterAddress);
        }

        private void CurrentRegistersReceived(IEnumerable<IRegisterItem> registers)
        {
            // The sequence is materialized once, so the same list updates the rows and is
            // exported.
            var items = registers.ToList();
            foreach (var item in items)
            {
                // Several rows can share one address, and each of them receives the data.
                foreach (var row in Rows.Where(e => e.Address == item.Address))
                    RegistersConverter.SetRegisterValue(row, item.Data);
                UpdateSelectedRowValue(item.Address);
            }

            // Any CurrentRegistersEvent that arrives after a request triggers the export,
            // including a refresh sent by UpdateValues.
            if (!_isExportRequested)
                return;
            // The flag is cleared before the save dialog opens, so cancelling it does not leave a
            // pending export for the next refresh.
            _isExportRequested = false;
            Export(items);
        }

        private void Export(IList<IRegisterItem> items)
        {
            // The suggested file name is "Registers". A cancelled dialog saves nothing.
            var path = _pathProvider.SavePath(".csv", FileFilters.CSVFiles, "Registers");
            if (string.IsNullOrWhiteSpace(path))
                return;

            var content = new CSVBuilder<IRegisterItem>(items).Build();
            // The outcome of the save goes to the console log as either a success message or an
            // error.
            EventAggregator.GetEvent<LogEvent>().Publish(_fileService.SaveTextToFile(path, content)
                ? new LogEventData($"Registers saved to file: {path}")
                : new LogEventData("Registers export fail", LogEventStatus.Error));
        }

        private void UpdateSelectedRowValue(uint address)
        {
            // For example, with row 0x12 selected, an update for 0x12 recomputes RowValue, while
            // an update for 0x13 leaves it unchanged.
            if (SelectedRow != null && SelectedRow.Address == address)
                RowValue = RegistersConverter.GetRegisterValue(SelectedRow);
        }
    }
}
