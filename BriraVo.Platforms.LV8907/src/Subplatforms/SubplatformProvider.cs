/*
 * Finds the subplatform configuration files for the current platform and switches the shared
 * platform configuration to one of them. GetSubplatformsData scans a folder located relative to
 * the running executable and keeps only files whose signature checks out. It deserializes those
 * files and reports a missing folder or rejected files through the event aggregator's LogEvent.
 * PrepareConfiguration then copies a chosen entry's protocol, motor, timer and register data into
 * the injected IPlatformConfiguration, whose Subplatform object lives outside this class.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Core.Extensions;
using BriraVo.Core.Serialization;
using BriraVo.Core.Services;
using BriraVo.Core.Signature;
using BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Subplatforms
{
    public class SubplatformProvider : ISubplatformProvider
    {
        private readonly IBriraVoSettings _briraVoSettings;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformSettings _platformSettings;
        private readonly IFileService _fileService;
        private readonly ISerializator _serializator;
        private readonly ISignatureService _signatureService;
        private readonly IPlatformConfiguration _platformConfiguration;

        public SubplatformProvider(IBriraVoSettings briraVoSettings, IEventAggregator eventAggregator,
            IPlatformSettings platformSettings, IFileService fileService, ISerializator serializator,
            ISignatureService signatureService, IPlatformConfiguration platformConfiguration)
        {
            _briraVoSettings = briraVoSettings;
            _eventAggregator = eventAggregator;
            _platformSettings = platformSettings;
            _fileService = fileService;
            _serializator = serializator;
            _signatureService = signatureService;
            _platformConfiguration = platformConfiguration;
        }

        public IEnumerable<SubplatformConfigurationData> GetSubplatformsData()
        {
            // The path is the entry assembly's folder plus the platforms directory and this
            // platform's own directory, so it depends on where the executable lives, not on the
            // working directory.
            string appFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string dir = Path.Combine(appFolder, _briraVoSettings.PlatformsDirectory, _platformSettings.Directory);

            string[] files;
            try
            {
                // Only a missing folder is caught: it is logged as an error and gives an empty
                // list, while other file system errors reach the caller.
                files = Directory.GetFiles(dir, $"*.{_platformSettings.SubplatformsExtension}");
            }
            catch (DirectoryNotFoundException)
            {
                _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Subplatforms directory is not exist", LogEventStatus.Error));
                return new List<SubplatformConfigurationData>();
            }

            var list = new List<SubplatformConfigurationData>();

            foreach (var file in files)
            {
                var data = _fileService.LoadFile(file);

                // A file that fails the signature check is skipped with a warning, so one bad file
                // does not stop the others from loading.
                if (_signatureService.CheckSignature(data))
                {
                    var subplatformData = _serializator.Deserialize<SubplatformConfigurationData>(data);
                    list.Add(subplatformData);
                }
                else
                {
                    _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData($"Incorrect subplatform configuration: {file}", LogEventStatus.Warning));
                }
            }

            // Logged when nothing was loaded, whether the folder held no matching files or every
            // file was rejected.
            if (!list.Any()) _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Subplatforms undefined", LogEventStatus.Warning));

            // Entries sharing a SubplatformId collapse to the first one found, so the order in
            // which files were listed decides which duplicate is kept.
            return list.GroupBy(e => e.SubplatformId).Select(e => e.First()).ToList();
        }

        public bool PrepareConfiguration(SubplatformConfigurationData data)
        {
            // Returns false and leaves the configuration untouched when the requested subplatform
            // is already active; true means the fields below were overwritten.
            if (data.SubplatformId == _platformConfiguration.Subplatform.SubplatformId) return false;
              
            _platformConfiguration.Subplatform.ProtocolId = data.ProtocolId;
            _platformConfiguration.Subplatform.MotorParameters = data.MotorParameters;
            _platformConfiguration.Subplatform.TimersProperties = data.TimersProperties;
            // Unlike the other fields, registers are not assigned as they are but converted
            // through Map into a List of this platform's FullRegister type.
            _platformConfiguration.Subplatform.Registers = data.Registers.Map<List<Platforms.LV8907.Data.FullRegister>>();
            _platformConfiguration.Subplatform.SubplatformId = data.SubplatformId;
           
            return true;
        }
    }
}
