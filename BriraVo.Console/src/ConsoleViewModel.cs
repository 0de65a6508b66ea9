using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Core.CSVBuilder;
using BriraVo.Core.Helpers;
using BriraVo.Core.MVVM;
using BriraVo.Core.Services;
using BriraVo.Console.Formatter;

namespace BriraVo.Console
{
    /// <summary>
    /// Provides a viewmodel for a console view and its dependent services.
    /// </summary>
    public class ConsoleViewModel : ViewModelBase
    {
        #region Constants

        // Log history limit
        private const int MaxLogItems = 100;

        #endregion

        #region Private members

        /// <summary>
        /// Formatter which transform log items to Html representation with aid of template.
        /// </summary>
        private readonly ILogFormatter _logFormatter;

        /// <summary>
        /// Provider for getting needed file paths.
        /// </summary>
        private readonly IPathProvider _pathProvider;

        /// <summary>
        /// Service for writting filesystem.
        /// </summary>
        private readonly IFileService _fileService;

        /// <summary>
        /// Provides synchronization between main and log update threads.
        /// </summary>
        private readonly object _syncObject = new object();

        /// <summary>
        /// Previous run commands list
        /// </summary>
        private readonly IList<string> _commandHistory;

        /// <summary>
        /// Index into _commandHistory. It equals Count when the user is past the newest entry and
        /// the input line is blank.
        /// </summary>
        private int _commandHistoryIndex;

        private string _consoleCommandString;

        private string _logContent;

        /// <summary>
        /// True while an update work item is queued or running. Guarded by _syncObject.
        /// </summary>
        private bool _alreadyRunning;

        /// <summary>
        /// Set when logs arrive during an update, so exactly one more pass runs after it. Many
        /// requests merge into that one pass.
        /// </summary>
        private bool _anotherRunRequested;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="view">Log view place in main view.</param>
        /// <param name="eventAggregator">Event aggregator for all modules.</param>
        /// <param name="logFormatter">Log item formatter.</param>
        /// <param name="pathProvider">Provider of filepaths.</param>
        /// <param name="fileService">Filesystem service.</param>
        public ConsoleViewModel(ConsoleView view, Prism.Events.IEventAggregator eventAggregator,
            ILogFormatter logFormatter, IPathProvider pathProvider, IFileService fileService)
            : base(view)
        {
            _logFormatter = logFormatter;
            _pathProvider = pathProvider;
            _fileService = fileService;
            EventAggregator = eventAggregator;
            HistoryChangedCommand = new Prism.Commands.DelegateCommand<object>(HistoryAction);
            SendConsoleCommand = new Prism.Commands.DelegateCommand(SendConsoleCommandAction);
            Logs = new ConcurrentQueue<ILogEventData>();
            LogContent = string.Empty;
            _commandHistory = new List<string>();
            // Subscribes last, after Logs and the history list exist, because the handlers use
            // them.
            this.Init();
        }
        public void Init()
        {
            EventAggregator.GetEvent<LogEvent>().Subscribe(LogEventAction);
            EventAggregator.GetEvent<ClearLogEvent>().Subscribe(ClearLogAction);
            EventAggregator.GetEvent<ExportLogEvent>().Subscribe(ExportLogAction);
            
        }
        #endregion

        #region Properties
        public string ConsoleCommandString
        {
            get { return _consoleCommandString; }
            set
            {
                _consoleCommandString = value;
                OnPropertyChanged(()=>ConsoleCommandString);
            }
        }
        public ICommand HistoryChangedCommand { get; private set; }
        public ICommand SendConsoleCommand { get; private set; }
        public ConcurrentQueue<ILogEventData> Logs { get; private set; }

        public string LogContent
        {
            get { return _logContent; }
            private set
            {
                _logContent = value;
                OnPropertyChanged(() => LogContent);
            }
        }

        //Logic for work with bash history, default in cmd, powershell and bash
        private void HistoryAction(object up)
        {
            // The XAML passes CommandParameter as the text "True" or "False", so the check
            // compares strings.
            if (up.ToString() == "True")
            {
                // With three commands the index starts at 3, so the first Up shows the newest
                // command at 2. At 0, Up keeps the index at 0 and leaves the text as it is.
                _commandHistoryIndex--;
                if (_commandHistoryIndex >= 0)
                    ConsoleCommandString = _commandHistory[_commandHistoryIndex];
                else
                    _commandHistoryIndex = 0;
            }
            else
            {
                _commandHistoryIndex++;
                // Moving past the newest entry clamps the index to Count and clears the input
                // line.
                if (_commandHistoryIndex >= _commandHistory.Count)
                {
                    _commandHistoryIndex = _commandHistory.Count;
                    ConsoleCommandString = string.Empty;
                }
                else
                    ConsoleCommandString = _commandHistory[_commandHistoryIndex];
            }
        }
        #endregion
        /// <summary>
        /// Action which handing logs coming from event aggregator
        /// </summary>
        /// <param name="log">A incoming log item.</param>
        private void LogEventAction(LogEventData log)
        {
            // Items are enqueued even while an update runs. The running pass or the next one picks
            // them up.
            Logs.Enqueue(log);
            UpdateConsoleContent();
            if (_afterUpdateAction != null) _afterUpdateAction();
        }

        /// <summary>
        /// Updates log view content box.
        /// </summary>
        private void UpdateConsoleContent()
        {
            lock (_syncObject)
            {
                // Coalesces bursts so that at most one update is in flight at a time.
                if (_alreadyRunning)
                {
                    _anotherRunRequested = true;
                    return;
                }
                _alreadyRunning = true;
            }
            // Update logic executes in parallel thread to prevent main thread blocking
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Task.Delay(TimeSpan.FromSeconds(1)).Wait();
                
                // Get amount of lost log items, with Max - Queue.count as condition
                var logItemsExceedCount = Logs.Count - MaxLogItems;

                ILogEventData log;

                if (logItemsExceedCount > 0)
                {
                    // Clear log queue
                    while (logItemsExceedCount-- > 0)
                    {
                        // The One-Off dequeue action
                        if (!Logs.TryDequeue(out log))
                        {
                            // A clear on another thread may have emptied the queue, so stop
                            // instead of looping on.
                            break;
                        }
                    }
                }

                // Get log items copies to prevent thread synchronization or old objects getting
                var logItemsToView = Logs.ToList();

                // Format result log content string with Html tags
                var str = new StringBuilder();
                foreach (var logItem in logItemsToView)
                {
                    str.Append(_logFormatter.Format(logItem));
                }
                // Update log view content
                LogContent = str.ToString();

                // Clearing the flag and checking the request happen under one lock. A log arriving
                // in between either sees the flag cleared and starts its own run, or sets the
                // request seen here.
                lock (_syncObject)
                {
                    // Reset thread status
                    _alreadyRunning = false;

                    if (_anotherRunRequested)
                    {
                        _anotherRunRequested = false;
                        // Monitor locks are reentrant, so this nested call does not block. It sets
                        // the flag again and queues a fresh work item.
                        UpdateConsoleContent();
                    }
                }
            }
                );
        }
        /// <summary>
        /// Action for run command string and write it in event log
        /// </summary>
        private void SendConsoleCommandAction()
        {
            // Blank or whitespace input is neither published nor added to history. Duplicates are
            // added each time.
            if (String.IsNullOrWhiteSpace(ConsoleCommandString))
                return;
            // This class also handles LogEvent, so the command appears in its own console in the
            // command colour.
            EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(ConsoleCommandString, LogEventStatus.ConsoleCommand));
            EventAggregator.GetEvent<ConsoleCommandEvent>().Publish(ConsoleCommandString);
            _commandHistory.Add(ConsoleCommandString);
            // Reset past the newest entry so the next Up recalls this command.
            _commandHistoryIndex = _commandHistory.Count;
            ConsoleCommandString = string.Empty;
        }

        /// <summary>
        /// Action for clearing log list items.
        /// </summary>
        /// <param name="notUsed">Nothing user argument.</param>
        private void ClearLogAction(object notUsed)
        {
            // Clear in UI thread
            LogContent = string.Empty;
            // Clear in logs queue
            if (Logs.Count > 0)
            {
                ILogEventData logEventData;
                // Drains until empty, so items enqueued after the count was read are removed too.
                while (Logs.TryDequeue(out logEventData))
                {
                }
            }
            // A pass that copied the queue before the clear would write the old content back, so
            // one more pass follows it and shows the cleared queue.
            UpdateConsoleContent();
            if (_afterUpdateAction != null) _afterUpdateAction();
        }

        /// <summary>
        /// Action for exporting to .csv file.
        /// </summary>
        /// <param name="notUsed">Nothing user argument.</param>
        private void ExportLogAction(object notUsed)
        {
            var filepath = _pathProvider.SavePath(".csv", FileFilters.CSVFiles, "Event log");

            // A null or blank path ends the export with no file written and no log entry.
            if (string.IsNullOrWhiteSpace(filepath)) return;

            var csvContent = new CSVBuilder<ILogEventData>(Logs, true).Build(true, CSVSeparatorType.Semicolon);

            // The outcome is reported as a log entry, so it shows in this console.
            EventAggregator.GetEvent<LogEvent>().Publish(_fileService.SaveTextToFile(filepath, csvContent)
                ? new LogEventData(string.Format("Log saved to file: {0}", filepath))
                : new LogEventData("Log export fail", LogEventStatus.Error));

            if (_afterUpdateAction != null) _afterUpdateAction();
        }
        /// <summary>
        /// The console has no header text.
        /// </summary>
        public override string Header { get { return string.Empty; } }
    }
}
