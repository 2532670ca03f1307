/*
 * Exception type with the usual constructors for no message, a message, a message with an inner
 * exception, and the protected constructor used when deserializing.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
	[Serializable]
	public class EncryptedZplFileException : Exception
	{
		public EncryptedZplFileException()
		{
		}

		public EncryptedZplFileException(string message)
			: base(message)
		{
		}

		public EncryptedZplFileException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected EncryptedZplFileException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
