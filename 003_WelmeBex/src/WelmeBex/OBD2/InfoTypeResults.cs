namespace WelmeBex.OBD2
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>Interprets the results of Info Type requests</summary>
	/// <remarks>Also known as Service 09 results</remarks>
	public class InfoTypeResults {


		/// <summary>List of responses</summary>
		private readonly List<InfoTypeResponse> responses;

		internal InfoTypeResults(List<InfoTypeResponse> responses)
		{
			this.responses = responses;
		}

		/// <summary>Gets a list of responses</summary>
		/// <returns>The responses</returns>
		public List<InfoTypeResponse> Responses => responses;

		/// <summary>Gets the responses by by ECU Name</summary>
		public IEnumerable<IGrouping<string, InfoTypeResponse>> ResponsesByEcuName => from ir in responses
																					  group ir by ir.EcuName;

		/// <summary>Gets is any responses are available</summary>
		public bool HasResponses => responses.Count > 0;
	}
}
