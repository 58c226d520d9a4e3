/*
 * Timed record pairing a name and value with when they were logged.
 */
using System;

namespace App.Records
{
	public class TimedRecord : RecordBase
	{
		internal TimedRecord(string name, string value, DateTime timestamp) : base(RecordKind.Timed, timestamp)
		{
			this.Name = name;
			this.Value = value;
		}
	}
}
