namespace BriraVo.Core.MessageBox
{
    /// <summary>
    /// Represents a sign shown in a message box
    /// </summary>
    public enum EMessageSign { Error, Ok, Alert }
}
