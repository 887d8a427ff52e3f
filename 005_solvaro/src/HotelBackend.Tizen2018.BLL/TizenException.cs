using System;
using System.Runtime.Serialization;

namespace HotelBackend.Tizen2018.BLL
{
	/// <summary>
	/// Hotel TV communication layer exception
	/// </summary>
	[Serializable]
	public class TizenException : Exception
	{
		/// <summary>
		/// Error code from TV feedback.
		/// </summary>
		public ErrorCodes ErrorCode { get; set; }

		/// <summary>
		/// Initializes a new instance of the TizenException class.
		/// </summary>
		/// <param name="code">Error code from TV feedback.</param>
		public TizenException (ErrorCodes code) : base (Enum.GetName (typeof(ErrorCodes), code))
		{
			// Only this constructor sets ErrorCode; the others leave it at the enum's zero value.
			// The base message is the member name, so for an undefined code Enum.GetName yields
			// null and Exception falls back to its default message.
			this.ErrorCode = code;
		}

		/// <summary>
		/// Initializes a new instance of the TizenException class,
		/// with a specified error message.
		/// </summary>
		/// <param name="message">A message that describes the error.</param>
		public TizenException (string message) : base (message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the TizenException class,
		/// with a specified error message.
		/// </summary>
		/// <param name="format">A format that concatenated into a single
		/// error message.</param>
		/// <param name="args">An array with zero or more objects to format.</param>
		public TizenException (string format, params object[] args) :
			base (string.Format (System.Globalization.CultureInfo.InvariantCulture, format, args))
		{
		}

		/// <summary>
		/// Initializes a new instance of the TizenException class,
		/// with a specified error message and a reference to the inner
		/// exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">A message that describes the error.</param>
		/// <param name="innerException">The exception that is the cause of
		/// the current exception, or a null reference Nothing in VisualBasic.NET
		/// if no inner exception is specified.</param>
		public TizenException (string message, Exception innerException) :
			base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the TizenException class,
		/// with a specified format error message and a reference to the inner
		/// exception that is the cause of this exception.
		/// </summary>
		/// <param name="format">A format that concatenated into a single
		/// error message.</param>
		/// <param name="innerException">The exception that is the cause of
		/// the current exception, or a null reference Nothing in VisualBasic.NET
		/// if no inner exception is specified.</param>
		/// <param name="args">An array with zero or more objects to format.</param>
		public TizenException (string format, Exception innerException, params object[] args) :
			base (string.Format (System.Globalization.CultureInfo.InvariantCulture, format, args), innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the TizenException class,
		/// with serialized data.
		/// </summary>
		/// <param name="info">The object that holds the serialized object
		/// data.</param>
		/// <param name="context">The contextual information about the source
		/// or destination.</param>
		protected TizenException (SerializationInfo info, StreamingContext context) :
			base (info, context)
		{
		}
	}
}
