/*
 * Splits requests into batches and tracks batch state. It subscribes to the owner's SessionReset
 * when constructed. Its gate and result index live as long as the batcher does.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Diagnostics
{
	public partial class MessageBatcher : Holder, Contracts.IBatchProcessor
	{
		private Dictionary<App.Iteration.RegistryEntry, byte> entryCounts;

		private int activeCount;

		internal const int MaxPending = 5;

		private int pendingCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isRunning;

		internal App.Iteration.ResultIndex results = new App.Iteration.ResultIndex();

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Sync.AsyncGate gate = new Sync.AsyncGate();

		internal MessageBatcher(ConnectionManager owner) : base(owner)
		{
			owner.SessionReset += this.OnSessionReset;
		}

		/// <summary>
		/// Batches are consecutive and keep the input order. Each holds at most maxCount items
		/// whose payload lengths together do not exceed maxLength. Because of yield, work happens
		/// only during enumeration, and an empty list yields nothing.
		/// </summary>
		private static IEnumerable<List<SequenceNumber>> SplitIntoBatches(List<SequenceNumber> items, int maxCount, int maxLength)
		{
			int offset = 0;
			while (offset < items.Count)
			{
				int count = Math.Min(maxCount, items.Count - offset);
				List<SequenceNumber> batch = new List<SequenceNumber>(count);
				int total = 0;
				// Example with maxCount 3, maxLength 10 and lengths 4,4,4,2. The first batch takes
				// 4 and 4, then stops because 12 would exceed 10. The second batch takes 4 and 2.
				for (int i = 0; i < count; i++)
				{
					SequenceNumber item = items[i + offset];
					int length = item.Request.Payload.Length;
					if (length + total > maxLength)
					{
						break;
					}
					total += length;
					batch.Add(item);
				}
				// A single payload longer than maxLength, or a maxCount of zero, leaves the batch
				// empty. This throws rather than looping forever, and any batches already yielded
				// stay yielded.
				if (batch.Count == 0)
				{
					throw new InvalidOperationException(string.Format(App.Core.ResourceLookup.BatchTooLargeFormat(), maxLength));
				}
				offset += batch.Count;
				yield return batch;
			}
		}

		private struct BatchBuffer
		{
			internal BatchBuffer(List<SequenceNumber> pending, List<SequenceNumber> sent, List<SequenceNumber> failed, Dictionary<ParameterId, List<SequenceNumber>> byParameter)
			{
				this.pending = pending;
				this.sent = sent;
				this.byParameter = byParameter;
				this.failed = failed;
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly List<SequenceNumber> pending;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly List<SequenceNumber> sent;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly List<SequenceNumber> failed;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly Dictionary<ParameterId, List<SequenceNumber>> byParameter;
		}

		internal class BatchState
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private App.Iteration.ResultIndex results;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private List<ParameterId> parameters;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool completed;
		}
	}
}
