/*
 * Defines a sealed, serializable exception derived from InvalidIndexException, so a handler
 * catching InvalidIndexException also catches it; every constructor just forwards its arguments to
 * the base.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public sealed class InvalidFileException : InvalidIndexException
{
    public InvalidFileException()
    {
    }

    public InvalidFileException(string message)
        : base(message)
    {
    }

    public InvalidFileException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    protected InvalidFileException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
