namespace WelmeBex.OBD2
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>Provides the detail results of Service 06 (MIDS/TIDS)</summary>
    /// <remarks>See for example, SAE J1979</remarks>
    public partial class Service06Results : IEnumerable<TestResult>
	{
		/// <summary>
		/// Holds both MID and TID results through the shared TestResult base.
		/// </summary>
		private readonly List<TestResult> testResults;
		/// <summary>
		/// Flags the CAN response format, so callers know which kind of TestResult entries to
		/// expect.
		/// </summary>
		private readonly bool isCAN;

		/// <summary>Can the vehicle support CAN</summary>
		/// <remarks>Responses to 067F command, see SAE J1979.</remarks>
		public bool IsCAN => isCAN;

		internal Service06Results(List<TestResult> testResults, bool isCAN, Dictionary<byte, List<TestResult>> data, bool didSucceed)
		{
			this.testResults = testResults;
			this.isCAN = isCAN;
			Data = data;
			DidSucceed = didSucceed;
		}

		/// <summary>
		/// The IDs the vehicle supports, in the order read (the monitor IDs on CAN, the test IDs on
		/// the older protocols), each with its tests; an ID can have none.
		/// </summary>
		public Dictionary<byte, List<TestResult>> Data { get; }

		/// <summary>
		/// Whether an ECU answered the request for the supported IDs, even with none.
		/// </summary>
		public bool DidSucceed { get; }

		public int Count => testResults.Count;

		public List<TestResult> TestResults => testResults;

		public IEnumerator<TestResult> GetEnumerator() => testResults.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
