namespace WelmeBex.OBD2.Communications.Channels
{
    /// <summary>
    /// A channel of an IxtaVel adapter, which keeps several open at once.
    /// </summary>
    internal class IxtaVelChannel : Channel
    {
        internal IxtaVelChannel(int number, ChannelConfiguration configuration) : base(number, configuration)
        {
        }
    }
}
