/*
 * Holds a received reply and its command, handing the base a fixed timeout kind and the given
 * time.
 */
using System;
using Core;

namespace Records
{
    public class TimedRecord : TimestampedBase
    {
        #region | Methods | 

        #region | Constructor |

        /// <summary>
        /// Only this assembly can construct one.
        /// </summary>
        internal TimedRecord(string Received, string Command, DateTime Timeout) : base(RecordKind.TimeoutElapsed, Timeout) =>
            (this.Received, this.Command) = (Received, Command);

        #endregion
        #endregion | Methods |
    }
}
