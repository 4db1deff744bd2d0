/// <summary>
/// A progress message of a long task (restore, machine translation), handed to the page that logs it.
/// </summary>
public class StatusMessage
{
    public enum StatusMessageType
    {
        Status,
        Success,
        Error,
        Other
    }

    /// <summary>
    /// Receives the messages of a task as they come.
    /// </summary>
    public delegate void StatusChangedEventHandler(StatusMessage statusMessage);

    public string Message { get; private set; }
    public StatusMessageType MessageType { get; private set; }

    /// <summary>
    /// Both values are fixed once made, so a handler can read a message but never change it.
    /// </summary>
    public StatusMessage(string message, StatusMessageType messageType)
    {
        Message = message;
        MessageType = messageType;
    }
}
