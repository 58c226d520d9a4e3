/*
 * Keeps up to three channels in a list and numbers each by the lowest free number. Numbers are
 * reused after a close, so a number identifies a channel only while it is open.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.Communications.Channels
{
    internal class IxtaVelChannelController : ChannelController
    {
        internal override int MaxChannels { get => 3; }

        private readonly List<IxtaVelChannel> activeChannels = new();

        protected override IEnumerable<Channel> GetChannels() => activeChannels;

        /// <summary>
        /// A channel takes the lowest number that no open channel has.
        /// </summary>
        protected override Channel AllocateChannel(ChannelConfiguration configuration)
        {
            var number = 0;
            // With channels 0 and 2 open, this stops at 1; with 0, 1 and 2 open, Open refuses
            // before reaching here.
            while (activeChannels.Exists(channel => channel.Number == number))
                number++;
            var channel = new IxtaVelChannel(number, configuration);
            activeChannels.Add(channel);
            return channel;
        }

        /// <summary>
        /// Only IxtaVelChannel instances can be passed, since another Channel type fails the cast.
        /// </summary>
        protected override void RemoveChannel(Channel channel) => activeChannels.Remove((IxtaVelChannel)channel);
    }
}
