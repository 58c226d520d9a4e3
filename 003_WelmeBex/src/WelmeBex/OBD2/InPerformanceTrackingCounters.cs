/*
 * Wraps the list of in-performance tracking counters it is given, exposing their count,
 * enumeration and a grouping by ECU name; the constructor keeps the caller's list reference rather
 * than copying it, so later changes to that list show through here.
 */
namespace WelmeBex.OBD2
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>List of In Performance Tracking Counters</summary>
	public partial class InPerformanceTrackingCounters : IEnumerable<InPerformanceTrackingCounter> {

		/// <summary>
		/// Shared by Count, enumeration and ByEcuName; the grouping query runs again each time it
		/// is enumerated.
		/// </summary>
		private readonly List<InPerformanceTrackingCounter> trackingCounters;

		/// <summary>Gets the <see cref="InPerformanceTrackingCounter"/> by ECU Name</summary>
		public IEnumerable<IGrouping<string, InPerformanceTrackingCounter>> ByEcuName => from itc in trackingCounters
																						 group itc by itc.EcuName;

		/// <summary>Gets the number of Counters</summary>
		internal InPerformanceTrackingCounters(List<InPerformanceTrackingCounter> trackingCounters)
		{
			this.trackingCounters = trackingCounters;
		}

		public int Count => trackingCounters.Count;

		public IEnumerator<InPerformanceTrackingCounter> GetEnumerator() => trackingCounters.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

	}
}
