/*
 * Exception derived from Exception that adds no fields of its own, so callers can catch this type
 * apart from other errors while keeping the message and inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
    [Serializable]
    public class Zpl3xImportException : Exception
    {
        public Zpl3xImportException()
        {
        }

        public Zpl3xImportException(string message) : base(message)
        {
        }

        public Zpl3xImportException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor; since no fields are added, the base class restores all
        /// state.
        /// </summary>
        protected Zpl3xImportException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
