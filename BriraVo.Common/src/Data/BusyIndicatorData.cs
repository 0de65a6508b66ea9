namespace BriraVo.Common.Data
{
    /// <summary>
    /// Turns the busy indicator on or off, with the message shown while it is on.
    /// </summary>
    public class BusyIndicatorData
    {
        public BusyIndicatorData(bool isBusy, string message)
        {
            IsBusy = isBusy;
            Message = message;
        }

        public bool IsBusy { get; private set; }

        public string Message { get; private set; }
    }
}
