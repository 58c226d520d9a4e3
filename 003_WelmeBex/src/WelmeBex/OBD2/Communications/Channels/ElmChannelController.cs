namespace WelmeBex.OBD2.Communications.Channels
{
    internal class ElmChannelController : ChannelController
    {
        // ELM only supports on CAN channel at a time, but can have multiple ISO channels
        internal override int MaxChannels { get => 2; }

        private Channel[] activeChannels;
    }
}
