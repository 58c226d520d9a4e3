/*
 * Reads Service 01 PIDs and keeps which PIDs each ECU supports. ReadSupportedPIDs runs after each
 * connection and replaces supportedPIDs as a whole; SupportedPIDs, the PID lists and HasPIDSupport
 * all read from it, and Disconnect resets it to empty. Each request goes through
 * ScanTool.ReadVehicleData, so a connection is needed.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Responses;

namespace WelmeBex.OBD2;

public partial class ScanToolPIDs : ScanToolBase, IPIDProvider
{
    /// <summary>
    /// Internal so that ScanToolConnection can reset it and ScanToolTroubleCodes can check support.
    /// </summary>
    internal EcuSupportedPIDs supportedPIDs = new();
    private bool supportedPIDsRead;
    private Dictionary<WelmeBex.OBD2.Parameters.PID, byte> expectedResponses;
    private int invalidResponseCount;
    private int incorrectResponseCount;

    private readonly ConverterOptions converterOptions;
    internal bool IsService01Supported {get; set;}

    internal ConverterOptions ConverterOptions => converterOptions;

    internal ScanToolPIDs(ScanTool scanTool) : base(scanTool)
    {
        converterOptions = ConverterOptions.Default;
    }

    /// <summary>
    /// Reads a mode 01 PID from the active ECU (all ECUs when none is chosen) and decodes the
    /// first answer with the PID's converter in the scan tool's unit system. A PID that the
    /// vehicle doesn't answer gives null.
    /// </summary>
    public PIDResult ReadSaePid(PID pid)
    {
        var response = ScanTool.ReadVehicleData(new Mode01Message(pid.Number));
        // A reply is 41, the PID number, then data; the length check makes sure there is at least
        // one data byte. The first matching reply from any ECU wins.
        var data = response.Data.SelectMany(ecu => ecu.Value).FirstOrDefault(bytes => bytes.Length > 2 && bytes[0] == 0x41 && bytes[1] == pid.Number);
        // The span skips the two header bytes: a reply 41 0C 1A F8 passes 1A F8 to the converter.
        return data == null ? null : pid.Converter.Convert(data.AsSpan(2), response.TimeStamp, ScanTool.Units.UnitSystem, converterOptions);
    }

    /// <summary>
    /// Reads the supported-PID bitmaps (mode 01 PIDs 00, 20, 40 ...) of every ECU, on while an ECU
    /// says that the next range holds supported PIDs, into the supported PIDs by ECU.
    /// </summary>
    internal void ReadSupportedPIDs()
    {
        var read = new EcuSupportedPIDs();
        bool more = true;
        // The ranges are 00, 20, 40 up to E0, and the loop stops early when no ECU says the next
        // range is supported.
        for (int range = 0; more && range < 0x100; range += 0x20)
        {
            // Reset for each range, so the loop continues only when some ECU sets the flag for
            // this range.
            more = false;
            var response = ScanTool.ReadVehicleData(new Mode01Message(range));
            foreach (var ecu in response.Data)
            {
                // Six bytes: 41, the range PID and four bitmap bytes.
                foreach (byte[] bitmap in ecu.Value.Where(bytes => bytes.Length >= 6 && bytes[0] == 0x41 && bytes[1] == range))
                {
                    var pids = (SupportedPIDsPIDResponse)PID.SAE.Find(range).Converter.Convert(bitmap[2..], response.TimeStamp, ScanTool.Units.UnitSystem).Response;
                    // PIDs that are multiples of 0x20 are the support bitmaps themselves, so they
                    // are left out.
                    read.Add(ecu.Key, pids.PIDs.Where(pid => pid.Number % 0x20 != 0));
                    // The lowest bit of the last bitmap byte says that the next range is
                    // supported. For range 00, a last byte of 0x13 has bit 0 set, so range 20 is
                    // read next.
                    more |= (bitmap[5] & 1) != 0;
                }
            }
        }
        // Built in a local and swapped in at the end, so readers see either the old set or the
        // complete new one.
        supportedPIDs = read;
        supportedPIDsRead = true;
        // True when any ECU reports at least one PID.
        IsService01Supported = read.TotalPIDsSupported > 0;
    }

    public IEnumerable<PID> GetNumericSAEPIDs() => NumericSAEPIDs;

    public IEnumerable<PID> GetSAEPIDs() => AllSAEPIDs;

    [UsedImplicitly] public PID[] SupportedPIDs => supportedPIDs.ToArray();

    public IEnumerable<PID> NumericSAEPIDs
    {
        get
        {
            return supportedPIDs.NumericSAEPIDs;
        }
    }

    public IEnumerable<PID> AllSAEPIDs => supportedPIDs.AllSAEPIDs;

    /// <summary>
    /// False while no ECU has reported a PID, and also before the first read.
    /// </summary>
    public bool HasPIDSupport => supportedPIDs != null && supportedPIDs.TotalPIDsSupported > 0;

    private struct ReadMultipleSaePidsData
    {
        private readonly List<PIDUpdate> unsupportedPIDs;
        private readonly List<PIDUpdate> variableLengthPIDs;
        private readonly List<PIDUpdate> remainingPIDs;
        private readonly Dictionary<EcuId, List<PIDUpdate>> pidsGroupedByEcuId;

        internal List<PIDUpdate> UnsupportedPIDs => unsupportedPIDs;

        internal List<PIDUpdate> VariableLengthPIDs => variableLengthPIDs;

        internal List<PIDUpdate> RemainingPIDs => remainingPIDs;

        internal Dictionary<EcuId, List<PIDUpdate>> PIDsGroupedByEcuId => pidsGroupedByEcuId;
    }

    internal class SupportedPids0AndEcus
    {
        private EcuSupportedPIDs supportedPIDs;
        private List<EcuId> availableEcus;
        private bool payloadIsMissingCRC;

        internal EcuSupportedPIDs SupportedPIDs
        {
            get { return supportedPIDs; }
            set { supportedPIDs = value; }
        }

        internal List<EcuId> AvailableEcus
        {
            get { return availableEcus; }
            set { availableEcus = value; }
        }

        internal bool PayloadIsMissingCRC
        {
            get { return payloadIsMissingCRC; }
            set { payloadIsMissingCRC = value; }
        }
    }
}
