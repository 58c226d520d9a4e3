using System.Collections.Generic;

namespace WelmeBex.OBD2.Communications.Channels
{
    internal class IxtaVelChannelController : ChannelController
    {
        /// <summary>
        /// At most three channels can be open at once on this adapter.
        /// </summary>
        internal override int MaxChannels { get => 3; }

        private readonly List<IxtaVelChannel> activeChannels;
    }
}
