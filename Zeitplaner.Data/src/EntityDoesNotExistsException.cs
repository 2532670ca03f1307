/*
 * Serializable exception that only passes its message, inner exception or serialization data to
 * Exception, with no fields or behavior of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
	[Serializable]
	public class EntityDoesNotExistsException : Exception
	{
		public EntityDoesNotExistsException()
		{
		}

		public EntityDoesNotExistsException(string message)
			: base(message)
		{
		}

		public EntityDoesNotExistsException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected EntityDoesNotExistsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
