using WelmeBex.OBD2.Communications.Channels;

namespace WelmeBex.OBD2.Communications
{
    /// <summary>
    /// Channel configuration with a display name, used to list and choose the fallback connection
    /// profiles.
    /// </summary>
    public class ConnectionProfile : ChannelConfiguration
    {
        readonly string name;

        public string Name
        {
            get { return name; }
        }
    }
}
