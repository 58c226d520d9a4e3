using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2;

public partial class ScanToolFreezeFrame : ScanToolBase
{
    /// <summary>
    /// Looks up the descriptions of the codes that stored the frames, in the DtcDatabase.
    /// </summary>
    private readonly DtcDescriptionProvider descriptionProvider;

    internal ScanToolFreezeFrame(ScanTool scanTool)
        : base(scanTool)
    {
        descriptionProvider = new DtcDescriptionProvider(scanTool.ConigurationProvider, scanTool.MessageLog.MessageLogService);
    }

    /// <summary>
    /// Reads the freeze frame (Service 02, frame 0) of every ECU that stored one: the code that
    /// stored it (PID 02) and the value of each PID the frame holds, read from the frame's support
    /// bitmaps (PIDs 00, 20, 40 ...). An ECU whose PID 02 is zero has no frame.
    /// </summary>
    public FreezeFrames ReadFreezeFrames()
    {
        var frames = new List<FreezeFrame>();
        foreach (var ecuFrame in read(0x02))
        {
            byte[] codeBytes = ecuFrame.Value;
            if (codeBytes.Length < 2 || (codeBytes[0] == 0 && codeBytes[1] == 0))
            {
                continue;
            }

            var troubleCode = new WelmeBex.OBD2.TroubleCodes.TroubleCode(WelmeBex.OBD2.TroubleCodes.TroubleCodeStatus.Stored, WelmeBex.OBD2.TroubleCodes.TroubleCodeType.OBD2,
                codeBytes[..2], ecuFrame.Key, descriptionProvider);
            var data = new PIDResultCollection { new PIDResult(new TroubleCodePIDResponse(PID.SAE.FreezeFrameDTC, System.DateTime.Now, troubleCode)) };
            foreach (SAEPID pid in readSupportedPIDs(ecuFrame.Key))
            {
                byte[] value = read((byte)pid.Number).FirstOrDefault(frame => frame.Key.Equals(ecuFrame.Key)).Value;
                if (value != null)
                {
                    data.Add(pid.Converter.Convert(value, System.DateTime.Now, ScanTool.Units.UnitSystem));
                }
            }

            frames.Add(new FreezeFrame(ecuFrame.Key, troubleCode, data, null, 0));
        }

        return new FreezeFrames(frames.DistinctBy(frame => frame.TroubleCode, new FreezeFrameSameTroubleCodeEqualityComparer()).ToArray());
    }

    /// <summary>
    /// The PIDs of frame 0 that the ECU says it stored, but the support bitmaps themselves and the
    /// code that stored the frame.
    /// </summary>
    private IEnumerable<SAEPID> readSupportedPIDs(EcuId ecuId)
    {
        var pids = new List<SAEPID>();
        for (int range = 0; range < 0x100; range += 0x20)
        {
            byte[] bitmap = read((byte)range).FirstOrDefault(frame => frame.Key.Equals(ecuId)).Value;
            if (bitmap == null || bitmap.Length < 4)
            {
                break;
            }

            foreach (int number in SupportedIDDecoder<int>.GetSupportedIDs(bitmap, range).Where(number => number % 0x20 != 0 && number != 0x02))
            {
                SAEPID pid = PID.SAE.All.FirstOrDefault(saePid => saePid.Number == number && saePid.Converter != null);
                if (pid != null)
                {
                    pids.Add(pid);
                }
            }

            if ((bitmap[3] & 1) == 0)
            {
                break;
            }
        }

        return pids;
    }

    /// <summary>
    /// The data of one PID of frame 0 from each ECU: a reply is 42, the PID, the frame number and
    /// the data.
    /// </summary>
    private IEnumerable<KeyValuePair<EcuId, byte[]>> read(byte pid)
    {
        return ScanTool.ReadVehicleData(new VehicleMessage(0x02, pid, 0x00)).Data
            .SelectMany(ecuResponses => ecuResponses.Value.Where(reply => reply.Length > 3 && reply[1] == pid && reply[2] == 0)
                .Select(reply => new KeyValuePair<EcuId, byte[]>(ecuResponses.Key, reply[3..])));
    }

    /// <summary>
    /// Frames stored by one code in one ECU are the same frame.
    /// </summary>
    private partial class FreezeFrameSameTroubleCodeEqualityComparer : IEqualityComparer<WelmeBex.OBD2.TroubleCodes.TroubleCode>
    {
        public bool Equals(WelmeBex.OBD2.TroubleCodes.TroubleCode x, WelmeBex.OBD2.TroubleCodes.TroubleCode y)
        {
            return x.Code == y.Code && Equals(x.EcuId, y.EcuId);
        }

        public int GetHashCode(WelmeBex.OBD2.TroubleCodes.TroubleCode code)
        {
            return code.Code.GetHashCode();
        }
    }
}
