/*
 * Abstract base for link-specific connection settings, providing a connection name and a
 * write-only rate-change flag.
 */
namespace WelmeBex.OBD2
{
    public abstract class ConnectionSettings
    {
        internal abstract string GetConnectionName();

        private bool changeCommunicationRateOnConnect;
        public bool ChangeCommunicationRateOnConnect
        {
            set { changeCommunicationRateOnConnect = value; }
        }
    }
}
