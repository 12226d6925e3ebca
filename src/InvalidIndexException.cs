/*
 * Defines a serializable exception deriving directly from Exception, whose four constructors pass
 * their arguments unchanged to the base.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class InvalidIndexException : Exception
{
    public InvalidIndexException()
    {
    }

    public InvalidIndexException(string message)
        : base(message)
    {
    }

    public InvalidIndexException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// InvalidFileException's serialization constructor chains through this one.
    /// </summary>
    protected InvalidIndexException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
