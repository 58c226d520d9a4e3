namespace WelmeBex.OBD2.Communications.Channels
{
    /// <summary>
    /// Adds the per-channel flags the ELM path uses to track protocol selection and init timing.
    /// </summary>
    internal class ElmChannel : Channel
    {
        internal bool SetProtocolSucceeded { get => setProtocolSucceeded; set => setProtocolSucceeded = value; }
        /// <summary>
        /// Starts false and is set only after this channel's fast-init timing has been changed.
        /// </summary>
        internal bool ChangedKwpFastInitTimes { get => changedKwpFastInitTimes; set => changedKwpFastInitTimes = value; }

        internal ElmChannel(int number, ChannelConfiguration configuration) : base(number, configuration)
        {
        }

        private bool setProtocolSucceeded;
        /// <summary>
        /// Indicates if we have changed the initialization timing for this channel
        /// </summary>
        private bool changedKwpFastInitTimes = false;
    }
}
