/*
 * An exception that carries an integer error code with its message; the code stays zero unless set
 * through the property or the code-and-message constructor.
 */
using System;

public class ResourceBlenderException : Exception
{
    private int errorCode;
    public int ErrorCode
    {
        get { return errorCode; }
        set { errorCode = value; }
    }

    public ResourceBlenderException()
        : base()
    { }
    public ResourceBlenderException(string message)
        : base(message)
    { }
    public ResourceBlenderException(string message, Exception innerException)
        : base(message, innerException)
    { }

    /// <summary>
    /// Passes the message on through the message-only constructor first, then records the code.
    /// </summary>
    public ResourceBlenderException(int errorCode, string message)
        : this(message)
    {
        ErrorCode = errorCode;
    }
}
