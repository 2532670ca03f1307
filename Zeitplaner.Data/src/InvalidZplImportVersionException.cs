/*
 * Serializable exception with the standard constructors and no state beyond message and inner
 * exception. Callers tell import-version failures apart from other file errors by its type alone.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
    [Serializable]
    public class InvalidZplImportVersionException : Exception
    {
        public InvalidZplImportVersionException() { }
        public InvalidZplImportVersionException(string message) : base(message) { }
        public InvalidZplImportVersionException(string message, Exception inner) : base(message, inner) { }
        protected InvalidZplImportVersionException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }


}
