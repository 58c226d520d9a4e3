namespace WelmeBex.Dashboards
{
    /// <summary>
    /// Provides the binary serialized data for a dashboard item.
    /// </summary>
    public class SerializedDashboardItem
    {
        /// <summary>
        /// The raw bytes are kept as given and exposed without copying.
        /// </summary>
        private readonly byte[] serializedData;
        /// <summary>
        /// Stored but not exposed by this class.
        /// </summary>
        private readonly string parentDashboardFileName;

        /// <summary>
        /// Initializes an instance of the SerializedDashboardItem class.
        /// </summary>
        /// <param name="serializedData">Serialized data to save in the instance.</param>
        internal SerializedDashboardItem(byte[] serializedData, string parentDashboardFileName)
        {
            this.serializedData = serializedData;
            this.parentDashboardFileName = parentDashboardFileName;
        }

        /// <summary>
        /// Gets the serialized data for this dashboard item.
        /// </summary>
        internal byte[] SerializedData =>this.serializedData;   
    }
}
