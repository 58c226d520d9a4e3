namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// Base class for a adapter connection type specific settings.
    /// </summary>
    public abstract class ConnectionSettings
    {
        /// <summary>
        /// Defaults to true, so connecting attempts a rate change unless a subclass turns it off.
        /// </summary>
        private bool changeCommunicationRateOnConnect = true;

        /// <summary>
        /// Name used to describe this connection type, such as in logs or UI.
        /// </summary>
        internal abstract string GetConnectionName();

        /// <summary>
        /// The settings as text, by default their connection name.
        /// </summary>
        internal virtual string ToBaseString() => GetConnectionName();

        public bool ChangeCommunicationRateOnConnect { get => changeCommunicationRateOnConnect; set => changeCommunicationRateOnConnect = value; }
    }
}
