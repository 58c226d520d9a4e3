/*
 * Exception that carries the HTTP status code of a failed exchange along with its message, read
 * back through StatusCode.
 */
using System;
using System.Net;

namespace App.Http
{
	/// <inheritdoc />
	public class ProtocolException : Exception
	{
		private readonly HttpStatusCode statusCode;

		/// <inheritdoc />
		public ProtocolException(string message, HttpStatusCode statusCode) : base(message)
		{
			this.statusCode = statusCode;
		}

		/// <summary>
		/// Status Code
		/// </summary>
		public HttpStatusCode StatusCode => this.statusCode;
	}
}
