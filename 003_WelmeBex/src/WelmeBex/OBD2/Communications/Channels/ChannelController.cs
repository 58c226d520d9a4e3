/*
 * Base for an adapter's channel table. Open checks the count against MaxChannels, lets the
 * subclass allocate a channel and then marks it open. Close marks the channel closed before the
 * subclass drops it from the table.
 */
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2.Communications.Channels
{
    internal abstract class ChannelController
    {
        internal abstract int MaxChannels { get; }

        /// <summary>
        /// Builds a new array on each read, so a caller gets a snapshot that later opens or closes
        /// don't change.
        /// </summary>
        internal Channel[] Channels { get => GetChannels().ToArray(); }

        /// <summary>
        /// Allocates a channel for the configuration, or null when all channels are in use.
        /// </summary>
        internal Channel Open(ChannelConfiguration configuration)
        {
            // A full table gives null, not an exception, so callers such as OpenChannel must check
            // the result.
            if (Channels.Length >= MaxChannels)
                return null;

            var channel = AllocateChannel(configuration);
            channel.Open();
            return channel;
        }

        internal void Close(Channel channel)
        {
            channel.Close();
            RemoveChannel(channel);
        }

        protected abstract IEnumerable<Channel> GetChannels();
        protected abstract Channel AllocateChannel(ChannelConfiguration configuration);
        protected abstract void RemoveChannel(Channel channel);
    }
}
