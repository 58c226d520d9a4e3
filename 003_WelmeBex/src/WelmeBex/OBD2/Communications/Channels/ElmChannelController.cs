/*
 * Keeps up to two ELM channels in a fixed two-slot array. A channel's number is its slot index, so
 * the slot of a closed channel is reused by the next open.
 */
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2.Communications.Channels
{
    internal class ElmChannelController : ChannelController
    {
        // ELM only supports on CAN channel at a time, but can have multiple ISO channels
        internal override int MaxChannels { get => 2; }

        private Channel[] activeChannels = new Channel[2];

        protected override IEnumerable<Channel> GetChannels() => activeChannels.Where(c => c != null);

        protected override Channel AllocateChannel(ChannelConfiguration configuration)
        {
            // Open has already checked that fewer than two slots are used, so IndexOf finds a free
            // one; with slot 0 closed and slot 1 in use, the number is 0.
            var number = System.Array.IndexOf(activeChannels, null);
            return activeChannels[number] = new ElmChannel(number, configuration);
        }

        protected override void RemoveChannel(Channel channel)
        {
            var number = System.Array.IndexOf(activeChannels, channel);
            // A channel not in the table is ignored.
            if (number >= 0)
                activeChannels[number] = null;
        }
    }
}
