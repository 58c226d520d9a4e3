// Stands in for an ELM327-style OBD-II adapter plugged into a car: it listens on a TCP port of
// 127.0.0.1 as a Wi-Fi adapter does, answers the AT commands, and answers OBD-II requests from the
// vehicle state it is given, encoded per SAE J1979, on an 11-bit 500 kbaud CAN bus (protocol 6) or
// on the K-line (--bus iso9141, kwp or kwp-fast: protocols 3, 4 and 5, the ECU at address 10). A
// K-line ECU answers only at its speed (--iso-baud, 10400 by default) and, for a five-baud
// initialization, at its address (--init-address, hex, 33 by default), as ATIB and ATIIA set them;
// the automatic search tries 10400 baud and address 33.
//
//   dotnet Elm327.dll --port 35000 --rpm 1726 --speed 50 --coolant 83 --vin 1HGCM82633A004352
//                     --stored P0301,P0420 --pending P0171 --engine-running true
//                     --tests 21/81/24=36/0/80        (Service 06: monitor/test/unit and scaling ID
//                                                      in hex = value/minimum/maximum, comma-separated)
//                     --o2-tests 1/1=150/120/180       (Service 05, K-line only: oxygen sensor number/test
//                                                      ID in hex = value/minimum/maximum bytes, comma-separated)
//   dotnet Elm327.dll --port 35000 --state vehicle.txt      (the same keys, one "key=value" a line)
//
// Port 0 takes a free port; the port listened on is printed as "Listening on 127.0.0.1:<port>".
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
for (var i = 0; i + 1 < args.Length; i += 2)
    options[args[i].TrimStart('-')] = args[i + 1];
if (options.TryGetValue("state", out var stateFile))
    foreach (var line in File.ReadAllLines(stateFile).Where(l => l.Contains('=')))
        options.TryAdd(line[..line.IndexOf('=')].Trim(), line[(line.IndexOf('=') + 1)..].Trim());

var vehicle = new Vehicle(options);
var listener = new TcpListener(IPAddress.Loopback, int.Parse(options.GetValueOrDefault("port", "35000"), CultureInfo.InvariantCulture));
listener.Start();
Console.WriteLine($"Listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");

while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Adapter(vehicle).Serve(client));
}

/// <summary>
/// The car: its live values, its trouble codes and its VIN.
/// </summary>
class Vehicle
{
    internal double Rpm, Speed, Coolant;
    internal bool EngineRunning;
    internal string Vin;
    internal List<string> StoredCodes, PendingCodes;
    internal int Protocol, IsoBaud, InitAddress;
    internal string FreezeFrameCode;
    internal List<(byte Mid, byte Tid, byte UnitAndScaling, ushort Value, ushort Min, ushort Max)> Tests;
    internal List<(byte Sensor, byte Tid, byte Value, byte Min, byte Max)> OxygenSensorTests;

    internal Vehicle(Dictionary<string, string> options)
    {
        double Number(string key, string fallback) => double.Parse(options.GetValueOrDefault(key, fallback), CultureInfo.InvariantCulture);
        List<string> Codes(string key) => options.GetValueOrDefault(key, "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
        Rpm = Number("rpm", "800");
        Speed = Number("speed", "0");
        Coolant = Number("coolant", "90");
        Vin = options.GetValueOrDefault("vin", "1HGCM82633A004352");
        StoredCodes = Codes("stored");
        PendingCodes = Codes("pending");
        FreezeFrameCode = StoredCodes.FirstOrDefault();
        EngineRunning = bool.Parse(options.GetValueOrDefault("engine-running", Rpm > 0 ? "true" : "false"));
        Protocol = options.GetValueOrDefault("bus", "can") switch { "iso9141" => 3, "kwp" => 4, "kwp-fast" => 5, _ => 6 };
        IsoBaud = (int)Number("iso-baud", "10400");
        InitAddress = int.Parse(options.GetValueOrDefault("init-address", "33"), NumberStyles.HexNumber);
        Tests = Codes("tests").Select(test =>
        {
            var ids = test.Split('=')[0].Split('/').Select(id => byte.Parse(id, NumberStyles.HexNumber)).ToArray();
            var values = test.Split('=')[1].Split('/').Select(value => ushort.Parse(value, CultureInfo.InvariantCulture)).ToArray();
            return (ids[0], ids[1], ids[2], values[0], values[1], values[2]);
        }).ToList();
        OxygenSensorTests = Codes("o2-tests").Select(test =>
        {
            var ids = test.Split('=')[0].Split('/').Select(id => byte.Parse(id, NumberStyles.HexNumber)).ToArray();
            var values = test.Split('=')[1].Split('/').Select(value => byte.Parse(value, CultureInfo.InvariantCulture)).ToArray();
            return (ids[0], ids[1], values[0], values[1], values[2]);
        }).ToList();
    }

    /// <summary>
    /// Whether the adapter reaches the ECU on a protocol, at a K-line speed and initialization
    /// address.
    /// </summary>
    internal bool Answers(int protocol, int isoBaud, int initAddress)
    {
        return protocol == Protocol && (protocol == 6 || (isoBaud == IsoBaud && (protocol == 5 || initAddress == InitAddress)));
    }

    /// <summary>
    /// The ECU's answer to one request, or null when it does not answer (NO DATA).
    /// </summary>
    internal byte[] Respond(byte[] request)
    {
        lock (this)
        {
            var mode = request[0];
            switch (mode)
            {
                case 0x01 when request.Length > 1:
                    var reply = new List<byte> { 0x41 };
                    foreach (var pid in request.Skip(1))
                    {
                        var value = Mode01(pid);
                        if (value == null)
                            continue;
                        reply.Add(pid);
                        reply.AddRange(value);
                    }
                    return reply.Count > 1 ? reply.ToArray() : null;
                case 0x02 when request.Length > 2 && request[2] == 0x00:
                    var frameValue = FreezeFrame(request[1]);
                    return frameValue == null ? null : new byte[] { 0x42, request[1], 0x00 }.Concat(frameValue).ToArray();
                case 0x03:
                    return Codes(0x43, StoredCodes, Protocol == 6);
                case 0x07:
                    return Codes(0x47, PendingCodes, Protocol == 6);
                case 0x0A:
                    return Codes(0x4A, new List<string>(), Protocol == 6);
                case 0x04:
                    // Codes are cleared only with the engine off: conditions not correct otherwise.
                    if (EngineRunning)
                        return new byte[] { 0x7F, 0x04, 0x22 };
                    StoredCodes.Clear();
                    PendingCodes.Clear();
                    FreezeFrameCode = null;
                    return new byte[] { 0x44 };
                case 0x05 when request.Length > 2 && Protocol != 6:
                    // Service 05 (not on CAN): 45, the test ID, the sensor number, value, minimum, maximum.
                    var o2Test = OxygenSensorTests.FirstOrDefault(test => test.Tid == request[1] && test.Sensor == request[2]);
                    return o2Test.Sensor == 0 ? null : new byte[] { 0x45, o2Test.Tid, o2Test.Sensor, o2Test.Value, o2Test.Min, o2Test.Max };
                case 0x06 when request.Length > 1 && Tests.Count > 0:
                    return Mode06(request[1]);
                case 0x09 when request.Length > 1:
                    return request[1] switch
                    {
                        0x00 => new byte[] { 0x49, 0x00, 0x40, 0x00, 0x00, 0x00 },
                        0x02 => new byte[] { 0x49, 0x02, 0x01 }.Concat(Encoding.ASCII.GetBytes(Vin)).ToArray(),
                        _ => null
                    };
                default:
                    return new byte[] { 0x7F, mode, 0x11 };
            }
        }
    }

    /// <summary>
    /// Mode 01 data bytes per SAE J1979: 00 and 20 the support bitmaps, 01 the monitor status
    /// (MIL and stored-code count), 05 coolant A-40 °C, 0C RPM (256A+B)/4, 0D speed A km/h, 13 the
    /// oxygen sensors present (bit 0 bank 1 sensor 1 ... bit 7 bank 2 sensor 4) when Service 05 tests are given.
    /// </summary>
    private byte[] Mode01(byte pid)
    {
        switch (pid)
        {
            case 0x00:
                // PIDs 01, 05, 0C and 0D (and 13 with oxygen sensor tests), and none above 0x20.
                return new byte[] { 0x88, 0x18, (byte)(OxygenSensorTests.Count > 0 ? 0x20 : 0x00), 0x00 };
            case 0x13 when OxygenSensorTests.Count > 0:
                return new[] { (byte)OxygenSensorTests.Aggregate(0, (present, test) => present | 1 << (test.Sensor - 1)) };
            case 0x01:
                var count = Math.Min(StoredCodes.Count, 0x7F);
                return new byte[] { (byte)((count > 0 ? 0x80 : 0) | count), 0x07, 0x65, 0x00 };
            case 0x05:
                return new[] { (byte)Math.Clamp(Coolant + 40, 0, 255) };
            case 0x0C:
                var raw = (int)Math.Clamp(Math.Round(Rpm * 4), 0, 0xFFFF);
                return new[] { (byte)(raw >> 8), (byte)raw };
            case 0x0D:
                return new[] { (byte)Math.Clamp(Speed, 0, 255) };
            default:
                return null;
        }
    }

    /// <summary>
    /// Service 02, frame 0: the values of PIDs 05, 0C and 0D stored with the first stored code,
    /// which PID 02 gives; with no stored code PID 02 is 0000 and the frame holds nothing else.
    /// </summary>
    private byte[] FreezeFrame(byte pid)
    {
        if (pid == 0x02)
            return FreezeFrameCode == null ? new byte[2] : Codes(0x42, new List<string> { FreezeFrameCode }, true)[2..];
        if (pid == 0x00)
            return FreezeFrameCode == null ? new byte[] { 0x40, 0x00, 0x00, 0x00 } : new byte[] { 0x48, 0x18, 0x00, 0x00 };
        return FreezeFrameCode != null && pid is 0x05 or 0x0C or 0x0D ? Mode01(pid) : null;
    }

    /// <summary>
    /// Service 06 on CAN per SAE J1979: monitor IDs 00, 20, 40 ... give the bitmap of the
    /// supported monitors of the next 32 (the last bit saying whether any above are); any other
    /// monitor ID gives its tests, nine bytes each: the monitor ID, test ID, unit and scaling ID,
    /// then value, minimum and maximum in two bytes each.
    /// </summary>
    private byte[] Mode06(byte mid)
    {
        var reply = new List<byte> { 0x46 };
        if (mid % 0x20 == 0)
        {
            reply.Add(mid);
            uint bitmap = 0;
            foreach (var test in Tests)
            {
                var offset = test.Mid - mid - 1;
                if (offset >= 0 && offset < 32)
                    bitmap |= 0x80000000u >> offset;
                else if (offset >= 32)
                    bitmap |= 1;
            }
            reply.AddRange(new[] { (byte)(bitmap >> 24), (byte)(bitmap >> 16), (byte)(bitmap >> 8), (byte)bitmap });
            return reply.ToArray();
        }
        foreach (var test in Tests.Where(test => test.Mid == mid))
        {
            reply.AddRange(new[] { test.Mid, test.Tid, test.UnitAndScaling, (byte)(test.Value >> 8), (byte)test.Value, (byte)(test.Min >> 8), (byte)test.Min, (byte)(test.Max >> 8), (byte)test.Max });
        }
        return reply.Count > 1 ? reply.ToArray() : null;
    }

    /// <summary>
    /// A code such as P0301 is two bytes: the letter (P, C, B, U) in the top two bits, then the
    /// four digits. On CAN the reply carries the count first; on the K-line it is padded with 0000
    /// to three codes a message (SAE J1979).
    /// </summary>
    private static byte[] Codes(byte responseMode, List<string> codes, bool can)
    {
        var reply = new List<byte> { responseMode };
        if (can)
            reply.Add((byte)codes.Count);
        foreach (var code in codes)
        {
            var value = ("PCBU".IndexOf(char.ToUpperInvariant(code[0])) << 14) | int.Parse(code[1..], NumberStyles.HexNumber);
            reply.Add((byte)(value >> 8));
            reply.Add((byte)value);
        }
        while (!can && (reply.Count == 1 || reply.Count % 6 != 1))
            reply.AddRange(new byte[2]);
        return reply.ToArray();
    }
}

/// <summary>
/// One client's session with the adapter: its AT settings and the ISO 15765-4 framing of replies.
/// </summary>
class Adapter
{
    const string Identity = "ELM327 v1.5";
    readonly Vehicle vehicle;
    bool echo = true, lineFeeds = true, headers, spaces = true, searched;
    int protocol, isoBaud = 10400, initAddress = 0x33;

    internal Adapter(Vehicle vehicle) => this.vehicle = vehicle;

    internal void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var command = new StringBuilder();
            int next;
            while ((next = stream.ReadByte()) >= 0)
            {
                if (next != '\r')
                {
                    if (next != '\n')
                        command.Append((char)next);
                    continue;
                }
                var text = command.ToString();
                command.Clear();
                var reply = (echo ? text + "\r" : "") + Answer(text.Replace(" ", "").ToUpperInvariant()) + End + End + ">";
                var bytes = Encoding.ASCII.GetBytes(reply);
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }

    string End => lineFeeds ? "\r\n" : "\r";

    string Answer(string command)
    {
        if (command.StartsWith("AT"))
            return AtCommand(command[2..]);
        if (command.Length < 2 || command.Length % 2 != 0 || !command.All(Uri.IsHexDigit))
            return "?";

        var request = Convert.FromHexString(command);
        var reached = protocol == 0 ? (vehicle.Answers(vehicle.Protocol, 10400, 0x33) ? vehicle.Protocol : 0) : vehicle.Answers(protocol, isoBaud, initAddress) ? protocol : 0;
        var kLine = protocol is 3 or 4 or 5;
        var prefix = searched ? "" : protocol == 0 ? "SEARCHING..." + End : kLine ? "BUS INIT: ..." + (reached == 0 ? "" : "OK" + End) : "";
        if (reached == 0)
            return prefix + (protocol == 0 ? "UNABLE TO CONNECT" : kLine ? "ERROR" : "CAN ERROR");
        searched = true;
        var response = vehicle.Respond(request);
        return prefix + (response == null ? "NO DATA" : reached == 6 ? Frame(response) : KLine(reached, response));
    }

    string AtCommand(string command)
    {
        switch (command)
        {
            case "Z":
            case "WS":
                echo = true; lineFeeds = true; headers = false; spaces = true; searched = false;
                protocol = 0; isoBaud = 10400; initAddress = 0x33;
                return End + Identity;
            case "I":
                return Identity;
            case "@1":
                return "OBDII to RS232 Interpreter";
            case "E0": echo = false; return "OK";
            case "E1": echo = true; return "OK";
            case "L0": lineFeeds = false; return "OK";
            case "L1": lineFeeds = true; return "OK";
            case "H0": headers = false; return "OK";
            case "H1": headers = true; return "OK";
            case "S0": spaces = false; return "OK";
            case "S1": spaces = true; return "OK";
            case "D": case "PC": case "AT0": case "AT1": case "AT2": return "OK";
            case "DPN": return protocol != 0 ? protocol.ToString() : searched ? "A" + vehicle.Protocol : "0";
            case "RV": return "12.6V";
            case "IB10": isoBaud = 10400; return "OK";
            case "IB48": isoBaud = 4800; return "OK";
            case "IB96": isoBaud = 9600; return "OK";
        }
        if (command.StartsWith("SP") && command.Length == 3 && Uri.IsHexDigit(command[2]))
        {
            protocol = Convert.ToInt32(command[2..], 16);
            searched = false;
            return "OK";
        }
        if (command.StartsWith("IIA") && command.Length == 5 && command[3..].All(Uri.IsHexDigit))
        {
            initAddress = Convert.ToInt32(command[3..], 16);
            searched = false;
            return "OK";
        }
        if (command.StartsWith("SH") || command.StartsWith("ST"))
            return "OK";
        return "?";
    }

    /// <summary>
    /// A K-line reply with headers is the header (ISO 9141-2: 48 6B 10; KWP: the format byte with
    /// the length, F1, 10), the data and the sum of all bytes before it.
    /// </summary>
    string KLine(int protocol, byte[] message)
    {
        // Trouble codes go out three a message, each message led by the mode.
        if (message.Length > 7 && message[0] is 0x43 or 0x47 or 0x4A)
            return string.Join(End, message.Skip(1).Chunk(6).Select(codes => KLine(protocol, [message[0], .. codes])));
        var header = protocol == 3 ? new byte[] { 0x48, 0x6B, 0x10 } : new byte[] { (byte)(0x80 | message.Length), 0xF1, 0x10 };
        var bytes = headers ? header.Concat(message).ToList() : message.ToList();
        if (headers)
            bytes.Add((byte)bytes.Sum(b => b));
        return string.Join(spaces ? " " : "", bytes.Select(b => b.ToString("X2")));
    }

    /// <summary>
    /// A reply of up to 7 bytes is one single frame; a longer one is a first frame and
    /// consecutive frames (sequence 1, 2, ... 0F, 0) of ECU 7E8.
    /// </summary>
    string Frame(byte[] message)
    {
        string Hex(IEnumerable<byte> bytes) => string.Join(spaces ? " " : "", bytes.Select(b => b.ToString("X2")));
        var id = spaces ? "7E8 " : "7E8";
        if (message.Length <= 7)
            return headers ? id + Hex(new[] { (byte)message.Length }.Concat(message)) : Hex(message);

        var lines = new List<string>();
        lines.Add(headers ? id + Hex(new byte[] { (byte)(0x10 | (message.Length >> 8)), (byte)message.Length }.Concat(message.Take(6)))
                          : message.Length.ToString("X3") + End + "0: " + Hex(message.Take(6)));
        var sequence = 1;
        for (var offset = 6; offset < message.Length; offset += 7, sequence++)
        {
            var chunk = message.Skip(offset).Take(7);
            lines.Add(headers ? id + Hex(new[] { (byte)(0x20 | (sequence & 0x0F)) }.Concat(chunk)) : $"{sequence & 0x0F:X}: " + Hex(chunk));
        }
        return string.Join(End, lines);
    }
}
