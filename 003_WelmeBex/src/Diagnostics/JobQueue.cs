/*
 * Builds separate pending and completed work queues when constructed and subscribes to the owner's
 * SessionReset. It also holds a current name, the choices, option sets, a busy flag and labels
 * keyed by parameter id.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Diagnostics
{
	public partial class JobQueue : Holder
	{
		internal JobQueue(ConnectionManager owner) : base(owner)
		{
			this.pendingJobs = new TaskExtensions.WorkQueue();
			this.completedJobs = new TaskExtensions.WorkQueue();
			owner.SessionReset += this.OnSessionReset;
		}

		private string currentName;

		private List<ChoiceItem> choices;

		private List<OptionsBag> optionSets;

		private bool isBusy;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<ParameterId, string> labels;
	}
}
