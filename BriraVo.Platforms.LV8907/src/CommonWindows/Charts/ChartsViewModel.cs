/*
 * Samples motor telemetry into five rolling chart series and an export buffer while charting is
 * started. Turning IsStarted on resets the series, subscribes to ADC, FG and FGOF events, sends a
 * command to the platform and starts a background loop. The event handlers convert raw readings
 * into the _xxCalculated fields, and each loop tick copies those fields into the charts and the
 * export list. Chart updates are posted to the dispatcher captured in the constructor, while the
 * export list is shared with the UI thread under a lock. Turning IsStarted off, or a device
 * disconnect, cancels the loop and unsubscribes the handlers.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Core.MVVM;
using BriraVo.Core.Services;
using BriraVo.Core.Helpers;
using BriraVo.Core.CSVBuilder;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using Telerik.Windows.Data;
using Prism.Commands;
using Prism.Events;
using System.Threading.Tasks;
using BriraVo.Platforms.LV8907.Data.Registers;

namespace BriraVo.Platforms.LV8907.CommonWindows.Charts
{
    public class ChartsViewModel : ViewModelBase
    {
        /// <summary>
        /// Upper bound for Interval and for the export buffer length; TickAction drops the oldest
        /// row once the buffer is longer than this.
        /// </summary>
        private const int MaxExportItems = 5000;
        /// <summary>
        /// Number of points kept in each chart series, and also the smallest allowed Interval in
        /// milliseconds.
        /// </summary>
        private const int MaxChartItems = 100;
        private const int Decimals = 3;

        /// <summary>
        /// Multiplier used in the Icc conversion in ADCChanged.
        /// </summary>
        private const double IccFactor = 0.0025024437927664;

        #region Private fields and services
        private readonly IPlatformConfiguration _platformConfiguration;
        private readonly ICurrentPlatform _currentPlatform;
        private readonly IPathProvider _pathProvider;
        private readonly IFileService _fileService;
        /// <summary>
        /// Stop resets this, and SampleLoop sets it when its loop exits.
        /// </summary>
        private readonly ManualResetEvent _mre = new ManualResetEvent(false);
        private CancellationTokenSource _cts;
        /// <summary>
        /// The newest rows are at the end. The sampling task and the CSV export both use this list,
        /// so access is under lock(_exportData).
        /// </summary>
        private LinkedList<ChartExportItemData> _exportData;
        /// <summary>
        /// Dispatcher of the thread that built the view model; AddItem posts chart updates to it.
        /// </summary>
        private readonly Dispatcher _currentDispatcher;
        #endregion


        /// <summary>
        /// _rf holds the last raw RF reading, compared in ADCChanged; _fg holds the last FG value,
        /// which feeds CalculateSpeed.
        /// </summary>
        private int _rf, _fg;
        private double _rfCalculated;
        private short _vcc;
        private double _vccCalculated;
        // No reading yet, so a first raw 0 is converted too.
        private short _vs = -1;
        private double _vsCalculated;
        private short _th;
        private double _thCalculated;
        
        /// <summary>
        /// _dv is set from FGOF and stays 0 until the first FGOF event, which keeps the computed
        /// speed at 0; _numberOfPoles and _rcs come from the motor parameters.
        /// </summary>
        private double _dv;
        private int _numberOfPoles;
        private double _rcs;
        private int _speedCalculated;

        private AxisOption _speedOption;
        private AxisOption _rfOption;
        private AxisOption _vccOption;
        private AxisOption _vsOption;
        private AxisOption _thOption;

        private bool _isStarted;
        private int _interval;

        private bool _isSpeedVisible;
        private bool _isRFVisible;
        private bool _isVCCVisible;
        private bool _isVSVisible;
        private bool _isTHVisible;

        private RadObservableCollection<ChartItem> _speedData;
        private RadObservableCollection<ChartItem> _rfData;
        private RadObservableCollection<ChartItem> _vccData;
        private RadObservableCollection<ChartItem> _vsData;
        private RadObservableCollection<ChartItem> _thData;

        private bool _isConnected;

        #region Properties
        public List<AxisOption> SpeedOptions { get; private set; }

        public List<AxisOption> THOptions { get; private set; }

        public AxisOption SpeedOption
        {
            get { return _speedOption; }
            set
            {
                _speedOption = value;
                OnPropertyChanged(() => SpeedOption);
            }
        }

        public AxisOption RFOption
        {
            get { return _rfOption; }
            set
            {
                _rfOption = value;
                OnPropertyChanged(() => RFOption);
            }
        }

        public AxisOption VCCOption
        {
            get { return _vccOption; }
            set
            {
                _vccOption = value;
                OnPropertyChanged(() => VCCOption);
            }
        }

        public AxisOption VSOption
        {
            get { return _vsOption; }
            set
            {
                _vsOption = value;
                OnPropertyChanged(() => VSOption);
            }
        }

        public AxisOption THOption
        {
            get { return _thOption; }
            set
            {
                _thOption = value;
                OnPropertyChanged(() => THOption);
            }
        }

        /// <summary>
        /// Setting this starts or stops sampling through TimerEnableSwitch;
        /// DeviceOnlineChangedAction clears it on disconnect.
        /// </summary>
        public bool IsStarted
        {
            get { return _isStarted; }
            set
            {
                _isStarted = value;
                OnPropertyChanged(() => IsStarted);
                TimerEnableSwitch();
            }
        }

        public int Interval
        {
            get
            {
                return _interval;
            }
            set
            {

                // Values outside 100 to 5000 ms are dropped without a notification, so the
                // property keeps its previous value.
                if (value < MaxChartItems || value > MaxExportItems) return;

                _interval = value;
                OnPropertyChanged(() => Interval);
            }
        }

        /// <summary>
        /// Each visibility setter also raises a change for this property, because it depends on all
        /// five flags.
        /// </summary>
        public bool IsChartVisible => IsSpeedVisible || IsRFVisible || IsVCCVisible || IsVSVisible || IsTHVisible;

        public bool IsSpeedVisible
        {
            get { return _isSpeedVisible; }
            set
            {
                _isSpeedVisible = value;
                OnPropertyChanged(() => IsSpeedVisible);
                OnPropertyChanged(() => IsChartVisible);
            }
        }

        public bool IsRFVisible
        {
            get { return _isRFVisible; }
            set
            {
                _isRFVisible = value;
                OnPropertyChanged(() => IsRFVisible);
                OnPropertyChanged(() => IsChartVisible);
            }
        }

        public bool IsVCCVisible
        {
            get { return _isVCCVisible; }
            set
            {
                _isVCCVisible = value;
                OnPropertyChanged(() => IsVCCVisible);
                OnPropertyChanged(() => IsChartVisible);
            }
        }

        public bool IsVSVisible
        {
            get { return _isVSVisible; }
            set
            {
                _isVSVisible = value;
                OnPropertyChanged(() => IsVSVisible);
                OnPropertyChanged(() => IsChartVisible);
            }
        }

        public bool IsTHVisible
        {
            get { return _isTHVisible; }
            set
            {
                _isTHVisible = value;
                OnPropertyChanged(() => IsTHVisible);
                OnPropertyChanged(() => IsChartVisible);
            }
        }

        public RadObservableCollection<ChartItem> SpeedData
        {
            get { return _speedData; }
            set
            {
                _speedData = value;
                OnPropertyChanged(() => SpeedData);
            }
        }

        public RadObservableCollection<ChartItem> RFData
        {
            get { return _rfData; }
            set
            {
                _rfData = value;
                OnPropertyChanged(() => RFData);
            }
        }

        public RadObservableCollection<ChartItem> VCCData
        {
            get { return _vccData; }
            set
            {
                _vccData = value;
                OnPropertyChanged(() => VCCData);
            }
        }

        public RadObservableCollection<ChartItem> VSData
        {
            get { return _vsData; }
            set
            {
                _vsData = value;
                OnPropertyChanged(() => VSData);
            }
        }

        public RadObservableCollection<ChartItem> THData
        {
            get { return _thData; }
            set
            {
                _thData = value;
                OnPropertyChanged(() => THData);
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                _isConnected = value;
                OnPropertyChanged(() => IsConnected);
            }
        }
        #endregion Properties

        public ChartsViewModel(ChartsView view, IEventAggregator eventAggregator, IPlatformConfiguration platformConfiguration, ICurrentPlatform currentPlatform, IPathProvider pathProvider, IFileService fileService)
            : base(view)
        {
            // Captured here so that AddItem, which is called from the sampling task, can post
            // updates back to this thread.
            _currentDispatcher = Dispatcher.CurrentDispatcher;
            _platformConfiguration = platformConfiguration;
            _currentPlatform = currentPlatform;
            _pathProvider = pathProvider;
            _fileService = fileService;
            EventAggregator = eventAggregator;
            // Set on the field, so no change notification is raised during construction.
            _isSpeedVisible = true;

            CSVExportCommand = new DelegateCommand(CSVExportAction);
            ImageExportCommand = new DelegateCommand<object>(ImageExportAction);
            Init();
        }


        /// <summary>
        /// The image command takes the chart control to render as its parameter.
        /// </summary>
        public ICommand CSVExportCommand { get; private set; }

        public ICommand ImageExportCommand { get; private set; }

        public override string Header => String.Empty;

        public void Init()
        {
            // Set before InitializeData, because PrepareBlankData spaces its blank points by
            // Interval.
            Interval = MaxChartItems;
            InitializeData();
            SpeedOptions = new List<AxisOption>
            {
                new AxisOption(0, 40000, "Speed"),
                new AxisOption(0, 30000,"Speed"),
                new AxisOption(0, 20000, "Speed"),
                new AxisOption(0, 10000,"Speed"),
                new AxisOption(0, 5000, "Speed"),
                new AxisOption(0, 2000 ,"Speed"),
                new AxisOption(0, 1000 ,"Speed"),
                new AxisOption(null,null, "Speed"),
            };
            // Defaults to the widest range; the last option has null bounds and so gives an auto
            // axis.
            SpeedOption = SpeedOptions.First();

            // Field names and labels differ: the RF series is shown as PWMIN, VCC as LeadAngle, VS
            // as SSW and TH as Icc. TickAction uses the same mapping for the export columns.
            RFOption = new AxisOption(0, 100, "PWMIN");
            VCCOption = new AxisOption(-25, 25,"LeadAngle");
            VSOption = new AxisOption(0, 50, "SSW");

            THOptions = new List<AxisOption>
            {
                new AxisOption(0, 2.5, "Icc"),
                new AxisOption(0, 1.5, "Icc"),
                new AxisOption(0, 0.5, "Icc"),
                new AxisOption(null,null, "Icc")
            };
            THOption = THOptions.First();

            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(DeviceOnlineChangedAction);
        }

        private void DeviceOnlineChangedAction(bool isConnected)
        {
            IsConnected = isConnected;
            // Losing the device stops sampling through the IsStarted setter.
            if (!isConnected) IsStarted = false;
        }

        private void TickAction()
        {
            // One timestamp is shared by all five series and the export row, so they line up.
            var time = DateTime.Now;

            // Uses the last converted values, whether or not a new reading arrived since the
            // previous tick.
            AddItem(SpeedData, _speedCalculated, time);
            AddItem(RFData, _rfCalculated, time);
            AddItem(VCCData, _vccCalculated, time);
            AddItem(VSData, _vsCalculated, time);
            AddItem(THData, _thCalculated, time);

            // The export reads the list on the UI thread, so both hold its lock.
            lock (_exportData)
            {
                _exportData.AddLast(new ChartExportItemData
                {
                    DateTime = time,
                    PWMIN = _rfCalculated,
                    Speed = _speedCalculated,
                    Icc = _thCalculated,
                    SSW = _vsCalculated,
                    LeadAngle = _vccCalculated
                });

                // Caps the buffer at 5000 rows by dropping the oldest, so about Interval × 5000 ms
                // of history is kept.
                if (_exportData.Count > MaxExportItems)
                    _exportData.RemoveFirst();
            }
        }

        private void CSVExportAction()
        {
            var path = _pathProvider.SavePath(".csv", FileFilters.CSVFiles, "Chart data");

            // A null or blank path ends the export without a log entry.
            if (string.IsNullOrWhiteSpace(path))
                return;

            string csv;
            // The lock is held only while the CSV text is built, not while the file is written.
            lock (_exportData)
                csv = new CSVBuilder<ChartExportItemData>(_exportData).Build();

            var result = _fileService.SaveTextToFile(path, csv);

            // The boolean result of SaveTextToFile picks between the success and failure log
            // entries.
            EventAggregator.GetEvent<LogEvent>().Publish(result ? new LogEventData($"Chart data exported to file: {path}", LogEventStatus.Success) : new LogEventData("Chart export failed", LogEventStatus.Failed));
        }

        private void ImageExportAction(object chartControl)
        {
            var control = chartControl as Control;

            // A parameter that is not a Control is logged as a failed export before any path is
            // asked for.
            if (control == null)
            {
                EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Chart export failed", LogEventStatus.Failed));
                return;
            }

            var path = _pathProvider.SavePath(".jpg", FileFilters.ImageFiles, "Chart image");

            if (string.IsNullOrWhiteSpace(path)) return;

            // Any exception from saving is caught and turned into a failure log entry.
            try
            {
                _fileService.SaveControlToImageFile(path, control);
                EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData($"Chart exported to file: {path}", LogEventStatus.Success));
            }
            catch
            {
                EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Chart export failed", LogEventStatus.Failed));
            }
        }

        private void InitializeData()
        {
            // Motor parameters are reloaded on every start, so configuration changes take effect
            // the next time charting starts.
            LoadMotorParameters(_platformConfiguration.Subplatform.MotorParameters);
            SpeedData = PrepareBlankData();
            RFData = PrepareBlankData();
            VCCData = PrepareBlankData();
            VSData = PrepareBlankData();
            THData = PrepareBlankData();
            // A new list replaces the old one and discards all previously sampled export rows.
            _exportData = new LinkedList<ChartExportItemData>();
        }

        private RadObservableCollection<ChartItem> PrepareBlankData()
        {
            var data = new RadObservableCollection<ChartItem>();

            // Example: with Interval 100, dt starts 10 s before now, so the first point is 9.9 s
            // before now and the last point is now.
            var dt = DateTime.Now - TimeSpan.FromMilliseconds(MaxChartItems * Interval);
            for (var i = 0; i < MaxChartItems; i++)
            {
                dt = dt.AddMilliseconds(Interval);
                // Null values leave the chart empty until real samples push these placeholders
                // out.
                data.Add(new ChartItem { Value = null, Category = dt });
            }
            return data;
        }

        private void TimerEnableSwitch()
        {
            if (IsStarted)
            {
                // The order is: fresh series and export list first, then subscribe so conversions
                // start, then send the command to the platform, and only then run the sampling
                // loop.
                InitializeData();
                SubscribeEvents();

                _currentPlatform.Send(new PublishChartsRegistersValuesCommand());
                Start();
            }
            else
            {
                Stop();
                UnsubscribeEvents();
            }
        }

        private void FGChanged(int value)
        {
            _fg = value;
            CalculateSpeed();
        }

        private void CalculateSpeed()
        {
            // Example: _fg 1000, _dv 1 and 4 poles give 60 × 1000 × 0.5 = 30000. A zero FG gives 0
            // instead of dividing by zero.
            _speedCalculated = (_fg != 0)
                ? (int)Math.Round(60 * (1000000d / _fg) * ((2d * _dv) / _numberOfPoles), 0)
                : 0;
        }

        private void ADCChanged(ADCRowEventData data)
        {
            if (_vcc != data.Vcc)
            {
                _vcc = data.Vcc;
                // The low 7 bits give the magnitude and bit 7 gives the sign. Raw 133 (bit 7 set,
                // low bits 5) gives +0.875, and raw 5 gives -0.875.
                var val = _vcc & 127;
                _vccCalculated = Math.Round(0.175 * val, Decimals);
                if ((_vcc & 128) == 0)
                    _vccCalculated = _vccCalculated * (-1);
            }

            if (_vs != data.Vs)
            {
                _vs = data.Vs;
                // Example: raw 10 gives 2.933 × 10 + 2.9 = 32.23.
                _vsCalculated = Math.Round((2.933 * _vs) + 2.9, Decimals);
            }

            if (_th != data.Th)
            {
                _th = data.Th;
                // Rounded to 8 places because the values are small: with a 10 mΩ sense resistor,
                // a raw 600 gives 2.50244379.
                _thCalculated = Math.Round(IccFactor * _th / 60 / _rcs, 8);
            }

            if (_rf != data.Rf)
            {
                _rf = data.Rf;
                // Example: raw 255 gives 100 and raw 128 gives 50.196.
                _rfCalculated = Math.Round(100 * _rf / 255d, Decimals);
            }
        }

        private void FGOFChanged(byte data)
        {
            // Values other than 0 to 3 leave _dv unchanged, but the speed is still recalculated.
            switch (data)
            {
                case 0: _dv = 1d/3; break;
                case 1: _dv = 2d/3; break;
                case 2: _dv = 1; break;
                case 3: _dv = 2; break;
            }
            
            CalculateSpeed();
        }

        private void LoadMotorParameters(IMotorParameters data)
        {
            // Divides by 1000, so a setting of 10 gives 0.01 as the divisor in the Icc conversion.
            _rcs = data.CurrentSenseResistance / 1000d;
            _numberOfPoles = data.NumberOfPoles;
            // Counts below 2 are raised to 2, which also keeps CalculateSpeed from dividing by
            // zero.
            if (_numberOfPoles < 2)
                _numberOfPoles = 2;
        }

        /// <summary>
        /// Must be balanced by UnsubscribeEvents; TimerEnableSwitch pairs the two with start and
        /// stop.
        /// </summary>
        protected void SubscribeEvents()
        {
            EventAggregator.GetEvent<ADCChangedEvent>().Subscribe(ADCChanged);
            EventAggregator.GetEvent<FGValueChangedEvent>().Subscribe(FGChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGOF>>().Subscribe(FGOFChanged);
        }

        protected void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<ADCChangedEvent>().Unsubscribe(ADCChanged);
            EventAggregator.GetEvent<FGValueChangedEvent>().Unsubscribe(FGChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGOF>>().Unsubscribe(FGOFChanged);
        }

        #region Chart data Add

        private void AddItem(RadObservableCollection<ChartItem> collection, double value, DateTime time)
        {
            // BeginInvoke queues the update, so the tick returns without waiting for the UI.
            _currentDispatcher.BeginInvoke((Action)(() =>
            {
                // Suspending notifications around the remove and add lets the chart refresh once
                // per point. Removing first keeps each series at 100 items.
                collection.SuspendNotifications();
                collection.RemoveAt(0);
                collection.Add(new ChartItem { Category = time, Value = value });
                collection.ResumeNotifications();
            }));
        }

        #endregion
        #region Independence Thread region

        private void Start()
        {
            // A new token source for every start. The token passed to Task.Run skips the task if
            // it is cancelled before it begins; the loop keeps its own token, so a quick restart
            // does not revive it.
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            Task.Run(() => SampleLoop(token), token);
        }

        /// <summary>
        /// Clears _mre before signalling cancellation; the loop sets it again once it has exited.
        /// </summary>
        private void Stop()
        {
            _mre.Reset();
            _cts?.Cancel();
        }
        #endregion

        private void SampleLoop(CancellationToken token)
        {
            // The first tick comes only after Interval ms have passed since the loop started.
            var timestamp = DateTime.Now;

            try
            {
                while (!token.IsCancellationRequested)
                {
                    // Polls continuously rather than sleeping. The timestamp is reset after
                    // TickAction, so each period also includes the time the tick took.
                    if ((DateTime.Now - timestamp).TotalMilliseconds > Interval)
                    {
                        TickAction();
                        timestamp = DateTime.Now;
                    }

                    // Cancellation throws here and is swallowed below, so the loop ends the same
                    // way whichever check sees it first.
                    token.ThrowIfCancellationRequested();
                }
            }
            catch (OperationCanceledException) { }

            // Reached on every exit of the loop, whether it ends by the while check or by the
            // exception.
            _mre.Set();
        }
    }

    /// <summary>
    /// Axis range and label for one series; a null Min or Max is described as auto.
    /// </summary>
    public class AxisOption
    {
        private readonly string _label;
        public AxisOption(double? min, double? max, string label)
        {
            _label = label;
            Min = min;
            Max = max;
        }

        public double? Max { get; set; }

        public double? Min { get; set; }

        public string Description
        {
            get
            {
                // If either bound is missing, the whole axis is described as auto, for example
                // "Icc: auto".
                if (!Min.HasValue || !Max.HasValue)
                    return $"{_label}: auto";

                return $"{_label}: min: {Min}, max: {Max}";
            }
        }
    }
}
