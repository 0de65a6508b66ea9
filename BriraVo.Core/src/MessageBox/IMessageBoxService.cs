namespace BriraVo.Core.MessageBox
{
    /// <summary>
    /// Type of service for showing a message boxes
    /// </summary>
    public interface IMessageBoxService
    {
        /// <summary>
        /// Display a message with custom text
        /// </summary>
        /// <param name="message">Text that shows in a message box</param>
        void Show(string message);

        /// <summary>
        /// Display a message with custom text and sign
        /// </summary>
        /// <param name="message">Text that shows in a message box</param>
        /// <param name="sign">Message sign that will be shown in the message</param>
        void Show(string message, EMessageSign sign);

        /// <summary>
        /// Displays a message for confirmation
        /// </summary>
        /// <param name="message">Message content</param>
        /// <returns>Confiramtion result</returns>
        bool Confirm(string message);
    }
}
