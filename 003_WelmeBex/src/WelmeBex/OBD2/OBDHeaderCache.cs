using System.Collections.Generic;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides a cache of OBD Headers.
/// </summary>
internal class OBDHeaderCache
{
    private readonly object syncLock = new object();
    /// <summary>
    /// The caches are grouped by protocol, and each protocol keeps separate caches keyed by address
    /// for physical and functional headers.
    /// </summary>
    private Dictionary<CommunicationProtocol, OBDHeaderProtocolCache> cachesByProtocol = new Dictionary<CommunicationProtocol, OBDHeaderProtocolCache>();

    /// <summary>
    /// Provides a cache for a specific protocol.
    /// </summary>
    private class OBDHeaderProtocolCache
    {
        private Dictionary<int, OBDHeader> physicalAddressingCache = new Dictionary<int, OBDHeader>();
        private Dictionary<int, OBDHeader> functionalAddressingCache = new Dictionary<int, OBDHeader>();
    }
}
