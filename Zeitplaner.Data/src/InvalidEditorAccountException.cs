/*
 * Exception type offering the empty, message and message-with-inner constructors plus the
 * protected one used when a serialized instance is read back.
 */
using System;
using System.Runtime.Serialization;

namespace Zeitplaner.Data
{
	[Serializable]
	public class InvalidEditorAccountException : Exception
	{
		public InvalidEditorAccountException()
		{
		}

		public InvalidEditorAccountException(string message)
			: base(message)
		{
		}

		public InvalidEditorAccountException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected InvalidEditorAccountException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
