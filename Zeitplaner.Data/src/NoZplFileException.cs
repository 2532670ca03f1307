/*
 * Serializable exception with the standard constructors and no extra state, so callers can catch
 * it separately from InvalidZplFileException.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
    [Serializable]
    public class NoZplFileException : Exception
    {
        public NoZplFileException() { }
        public NoZplFileException(string message) : base(message) { }
        public NoZplFileException(string message, Exception inner) : base(message, inner) { }
        protected NoZplFileException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
