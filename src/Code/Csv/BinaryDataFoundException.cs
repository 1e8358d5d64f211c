/*
 * An exception for binary data found in CSV input, derived from InvalidOperationException, with a
 * default message when none is given.
 */
using System;
using System.Runtime.Serialization;

namespace PelvaFen.Code.Csv
{
	[Serializable]
	public class BinaryDataFoundException : InvalidOperationException
	{
		private const string BinaryDataFoundMessage = "Binary data has been found";

		public BinaryDataFoundException() : base(BinaryDataFoundMessage) { }
		public BinaryDataFoundException(string message) : base(message) { }
		public BinaryDataFoundException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// This constructor lets a [Serializable] exception be rebuilt on deserialization.
		/// </summary>
		protected BinaryDataFoundException(
		  SerializationInfo info,
		  StreamingContext context) : base(info, context) { }
	}
}
