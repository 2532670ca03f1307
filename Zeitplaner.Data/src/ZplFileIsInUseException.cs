/*
 * Exception type with the usual four constructors, including the protected one that rebuilds the
 * instance during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
	[Serializable]
	public class ZplFileIsInUseException : Exception
	{
		public ZplFileIsInUseException()
		{
		}

		public ZplFileIsInUseException(string message)
			: base(message)
		{
		}

		public ZplFileIsInUseException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected ZplFileIsInUseException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
