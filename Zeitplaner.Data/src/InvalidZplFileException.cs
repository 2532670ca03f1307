/*
 * Exception for a Zeitplaner file judged invalid, which also tells the caller whether the file may
 * still be read. AllowReadingFile is true unless the constructor taking allowReadingFile sets it.
 * The serialization constructor does not restore it, so a deserialized instance reports true.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
    [Serializable]
    public class InvalidZplFileException : Exception
    {
        private bool _allowReading = true;
        /// <summary>
        /// Kann die Datei noch gelesen werden?
        /// </summary>
        public bool AllowReadingFile
        {
            get { return _allowReading; }
        }

        public InvalidZplFileException() { }

        public InvalidZplFileException(string message) : base(message) { }

        public InvalidZplFileException(string message, bool allowReadingFile) : base(message) { _allowReading = allowReadingFile; }

        public InvalidZplFileException(string message, Exception inner) : base(message, inner) { }
        
        protected InvalidZplFileException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
