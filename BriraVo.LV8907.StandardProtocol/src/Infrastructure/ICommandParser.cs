namespace BriraVo.LV8907.StandardProtocol.Infrastructure
{
    /// <summary>
    /// The <see cref="ICommandParser"/> interface is the contract for translating the command line argurments
    /// from a plugin into something that can be communicated to the <see cref="ICommandTranslator"/>.
    /// </summary>
    internal interface ICommandParser
    {
        /// <summary>
        /// Method consumes the command line arguements from the plugin to be executed and
        /// sends them to the <see cref="IDeviceEventAggregator"/>
        /// </summary>
        /// <param name="args">Commandline arguments from the plugin</param>
        bool TranslateCommand(string[] args);
    }
}
