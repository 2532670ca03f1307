/*
 * Serializable exception that forwards a message, an inner exception or serialization data to
 * Exception and adds nothing else.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
	[Serializable]
	public class InvalidLicenceException : Exception
	{
		public InvalidLicenceException()
		{
		}

		public InvalidLicenceException(string message)
			: base(message)
		{
		}

		public InvalidLicenceException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected InvalidLicenceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
