/*
 * A mode 01 request carrying one PID number. It can force off sending the number of expected
 * responses, whatever the base setting is.
 */
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Messages
{
    internal class Mode01Message : VehicleMessageWithExpectedResponses
    {
        private readonly bool forceOverrideDontSendExpectedResponses;

        internal int PidNumber { get; }

        /// <summary>
        /// The payload is mode byte 01 followed by the PID number cast to a byte, so only its low
        /// eight bits are sent. For example, 0x10C goes out as 0C, while PidNumber keeps the full
        /// value.
        /// </summary>
        internal Mode01Message(int pidNumber, bool forceOverrideDontSendExpectedResponses = false)
            : base(0x01, (byte)pidNumber)
        {
            PidNumber = pidNumber;
            this.forceOverrideDontSendExpectedResponses = forceOverrideDontSendExpectedResponses;
        }

        /// <summary>
        /// Indicates if expected responses should be sent with this communication.
        /// </summary>
        internal override bool SendExpectedResponses
        {
            get
            {
                // With the override set this is always false, and setting the base property has no
                // effect; without it, the base's stored value is returned.
                return forceOverrideDontSendExpectedResponses ? false : base.SendExpectedResponses;
            }
        }
    }
}
