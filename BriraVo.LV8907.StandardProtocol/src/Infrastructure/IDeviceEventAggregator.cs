namespace BriraVo.LV8907.StandardProtocol.Infrastructure
{
    /// <summary>
    /// The <see cref="IDeviceEventAggregator"/> interface is the Event Broker that routes I2C commands to and from
    /// the STV GUI and the Visualizer.
    /// </summary>
    internal interface IDeviceEventAggregator
    {
        /// <summary>
        /// Method that routes events from the STV GUI to the Visualizer.
        /// </summary>
        void InitializeEvents();

        /// <summary>
        /// Method to unsubscribe from events on the event broker
        /// </summary>
        void UnsubscribeEvents();
    }
}
