/*
 * Defines the fixed set of K-line connection profiles an adapter can fall back to. Each is a
 * ConnectionProfile built with an object initializer that sets its link type, five-baud or fast
 * initialization, an optional initialization address and speed, an optional adapter header, and
 * two string maps that rewrite request and response headers. Static initializers run in textual
 * order, so each private name string is set before the profile below it is built. All gathers
 * every profile into a new array on each call, but the profile objects and their dictionaries are
 * shared, so changing one changes it for every holder.
 */
using System.Collections.Generic;
using WelmeBex.OBD2.Communications.Channels;

namespace WelmeBex.OBD2.Communications
{
    public static class ConnectionProfiles
    {
        /// <summary>
        /// Each name field sits directly above its profile because static field initializers run
        /// top to bottom. Moving a profile above its name would pass null to the constructor.
        /// </summary>
        readonly static string ISO9600BaudName = "ISO 9600 Baud";
        /// <summary>
        /// These fields are public and not readonly, so code can swap a profile object, and All
        /// returns whatever the fields hold when it is read. canModuleDiscovery is true here and on
        /// ISO4800Baud, KWP5BaudInit9600Baud, KWP5BaudInit4800Baud, KWPFastInit9600Baud and
        /// KWPFastInit4800Baud; every other profile leaves it false. The object initializer
        /// replaces the empty dictionaries ConnectionProfile creates rather than adding to them. A
        /// repeated key in any map in this class would throw ArgumentException while the type
        /// initializes, which would leave every member of ConnectionProfiles unusable.
        /// </summary>
        public static ConnectionProfile ISO9600Baud = new ConnectionProfile(ISO9600BaudName)
        {
            canModuleDiscovery = true,
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "68:6A:FE", "68:6A:F1" },
                { "68:6A:11", "68:6A:F1" },
                { "68:6A:19", "68:6A:F1" },
                { "03:C0:00", "02:40:00" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:81:10", "40:91:10" }
            }
        };

        /// <summary>
        /// Matches ISO9600Baud field for field. Neither profile sets speed, so only the display
        /// name tells them apart.
        /// </summary>
        readonly static string ISO4800BaudName = "ISO 4800 Baud";
        public static ConnectionProfile ISO4800Baud = new ConnectionProfile(ISO4800BaudName)
        {
            canModuleDiscovery = true,
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "68:6A:FE", "68:6A:F1" },
                { "68:6A:11", "68:6A:F1" },
                { "68:6A:19", "68:6A:F1" },
                { "03:C0:00", "02:40:00" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:81:10", "40:91:10" }
            }
        };

        /// <summary>
        /// Sets the initialization address to EcuId.OBDAllSystems. The request map sends 6B:13
        /// headers ending FE, 11 and 01 to 68:6A:F1, and the response map turns 3F:41:12 into
        /// 40:91:10. Module discovery stays off.
        /// </summary>
        readonly static string ISO4800BaudInitAddress13Name = "ISO 4800 Baud Init, Address 13";
        public static ConnectionProfile ISO4800BaudInitAddress13 = new ConnectionProfile(ISO4800BaudInitAddress13Name)
        {
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string,string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" },
                { "6B:13:01", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:12", "40:91:10" }
            }
        };

        /// <summary>
        /// Uses the literal 0x7A as the initialization address. Only a request map is given, so the
        /// response map keeps the empty dictionary ConnectionProfile creates.
        /// </summary>
        readonly static string ISO4800BaudInitAddress7AName = "ISO 4800 Baud Init, Address 7A";
        public static ConnectionProfile ISO4800BaudInitAddress7A = new ConnectionProfile(ISO4800BaudInitAddress7AName)
        {
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoInitializationAddress = 0x7A,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "68:6A:FE", "68:6A:F1" },
                { "68:6A:11", "68:6A:F1" },
                { "68:6A:19", "68:6A:F1" }
            }
        };

        /// <summary>
        /// Its channelType is ISO, not KLine. The request map is the ISO9600Baud map plus a leading
        /// entry from 3F:81:10 to 40:91:10, the same pair the response map holds.
        /// </summary>
        readonly static string KWP5BaudInit9600BaudName = "KWP 5 Baud Init 9600 Baud";
        public static ConnectionProfile KWP5BaudInit9600Baud = new ConnectionProfile(KWP5BaudInit9600BaudName)
        {
            canModuleDiscovery = true,
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoRequestHeaderModuleToValue = new Dictionary<string,string>()
            {
                { "3F:81:10", "40:91:10" },
                { "68:6A:FE", "68:6A:F1" },
                { "68:6A:11", "68:6A:F1" },
                { "68:6A:19", "68:6A:F1" },
                { "03:C0:00", "02:40:00" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:81:10", "40:91:10" }
            }
        };

        /// <summary>
        /// Identical in every field to KWP5BaudInit9600Baud, since neither profile sets speed.
        /// </summary>
        readonly static string KWP5BaudInit4800BaudName = "KWP 5 Baud Init 4800 Baud";
        public static ConnectionProfile KWP5BaudInit4800Baud = new ConnectionProfile(KWP5BaudInit4800BaudName)
        {
            canModuleDiscovery = true,
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:81:10", "40:91:10" },
                { "68:6A:FE", "68:6A:F1" },
                { "68:6A:11", "68:6A:F1" },
                { "68:6A:19", "68:6A:F1" },
                { "03:C0:00", "02:40:00" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:81:10", "40:91:10" }
            }
        };

        /// <summary>
        /// Has the same settings as ISO4800BaudInitAddress13, and KWP5BaudInit9600BaudInitAddress13
        /// repeats them again.
        /// </summary>
        readonly static string KWP5BaudInit4800BaudInitAddress13Name = "KWP 5 Baud Init 4800 Baud Init, Address 13";
        public static ConnectionProfile KWP5BaudInit4800BaudInitAddress13 = new ConnectionProfile(KWP5BaudInit4800BaudInitAddress13Name)
        {
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" },
                { "6B:13:01", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:12", "40:91:10" }
            }
        };

        /// <summary>
        /// Has the same settings as ISO4800BaudInitAddress7A and KWP5BaudInit9600BaudInitAddress7A.
        /// </summary>
        readonly static string KWP5BaudInit4800BaudInitAddress7AName = "KWP 5 Baud Init 4800 Baud Init, Address 7A";
        public static ConnectionProfile KWP5BaudInit4800BaudInitAddress7A = new ConnectionProfile(KWP5BaudInit4800BaudInitAddress7AName)
        {
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoInitializationAddress = 0x7A,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "68:6A:FE", "68:6A:F1" },
                { "68:6A:11", "68:6A:F1" },
                { "68:6A:19", "68:6A:F1" }
            }
        };

        /// <summary>
        /// Each of the three profiles with these settings builds its own dictionaries, so editing
        /// one profile's map leaves the others untouched.
        /// </summary>
        readonly static string KWP5BaudInit9600BaudInitAddress13Name = "KWP 5 Baud Init 9600 Baud Init, Address 13";
        public static ConnectionProfile KWP5BaudInit9600BaudInitAddress13 = new ConnectionProfile(KWP5BaudInit9600BaudInitAddress13Name)
        {
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" },
                { "6B:13:01", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:12", "40:91:10" }
            }
        };

        /// <summary>
        /// The first KLine profile with five-baud initialization; it also gives the adapter the
        /// header 81:13:F1. Only two request keys, 6B:13:FE and 6B:13:11, are mapped to 68:6A:F1.
        /// The response map sends 3F:41:6B to 82:F1:13.
        /// </summary>
        readonly static string KWP5BaudInit9600BaudInitAddress13Header8113F1Name = "KWP 5 Baud Init 9600 Baud Init, Address 13, Header 81 13 F1, 10.4 Kb/s";
        public static ConnectionProfile KWP5BaudInit9600BaudInitAddress13Header8113F1 = new ConnectionProfile(KWP5BaudInit9600BaudInitAddress13Header8113F1Name)
        {
            channelType = ChannelType.KLine,
            isoFiveBaudInitialization = true,
            elmSetHeader = "81:13:F1",
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:6B", "82:F1:13" }
            }
        };

        readonly static string KWP5BaudInit9600BaudInitAddress7AName = "KWP 5 Baud Init 9600 Baud Init, Address 7A";
        public static ConnectionProfile KWP5BaudInit9600BaudInitAddress7A = new ConnectionProfile(KWP5BaudInit9600BaudInitAddress7AName)
        {
            channelType = ChannelType.ISO,
            isoFiveBaudInitialization = true,
            isoInitializationAddress = 0x7A,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "68:6A:FE", "68:6A:F1" },
                { "68:6A:11", "68:6A:F1" },
                { "68:6A:19", "68:6A:F1" }
            }
        };

        /// <summary>
        /// Its settings equal those of KWP5BaudInit9600BaudInitAddress13Header8113F1. The 10400 in
        /// the name is not stored anywhere, because speed is left null.
        /// </summary>
        readonly static string KWP5BaudInit10400BaudInitAddress13Header8113F1Name = "KWP 5 Baud Init 10400 Baud Init, Address 13, Header 81 13 F1, 9.899k b/s";
        public static ConnectionProfile KWP5BaudInit10400BaudInitAddress13Header8113F1 = new ConnectionProfile(KWP5BaudInit10400BaudInitAddress13Header8113F1Name)
        {
            channelType = ChannelType.KLine,
            isoFiveBaudInitialization = true,
            elmSetHeader = "81:13:F1",
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:6B", "82:F1:13" }
            }
        };

        /// <summary>
        /// Fast-init profiles leave isoFiveBaudInitialization false and set speed instead, here
        /// 9600. This one stays on ChannelType.ISO. Request headers 81:10:FC and 81:10:F9 both map
        /// to 83:F1:10, and the response header 40:91:10 maps to 81:10:F9.
        /// </summary>
        readonly static string KWPFastInit9600BaudName = "KWP Fast Init 9600 Baud";
        public static ConnectionProfile KWPFastInit9600Baud = new ConnectionProfile(KWPFastInit9600BaudName)
        {
            canModuleDiscovery = true,
            channelType = ChannelType.ISO,
            speed = 9600,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "81:10:FC", "83:F1:10" },
                { "81:10:F9", "83:F1:10" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "40:91:10", "81:10:F9" }
            }
        };

        /// <summary>
        /// Has the same maps and discovery flag as KWPFastInit9600Baud; only the speed differs,
        /// 4800 instead of 9600.
        /// </summary>
        readonly static string KWPFastInit4800BaudName = "KWP Fast Init 4800 Baud";
        public static ConnectionProfile KWPFastInit4800Baud = new ConnectionProfile(KWPFastInit4800BaudName)
        {
            canModuleDiscovery = true,
            channelType = ChannelType.ISO,
            speed = 4800,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "81:10:FC", "83:F1:10" },
                { "81:10:F9", "83:F1:10" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "40:91:10", "81:10:F9" }
            }
        };

        /// <summary>
        /// A KLine profile with an adapter header and a speed but no maps, so both header
        /// dictionaries stay empty. The 9600 and 4800 variants below differ from it only in speed.
        /// </summary>
        readonly static string KWPFastInit10400BaudHeader8113F1Name = "KWP Fast Init 10400 Baud, Header 81 13 F1";
        public static ConnectionProfile KWPFastInit10400BaudHeader8113F1 = new ConnectionProfile(KWPFastInit10400BaudHeader8113F1Name)
        {
            channelType = ChannelType.KLine,
            speed = 10400,
            elmSetHeader = "81:13:F1"
        };

        readonly static string KWPFastInit9600BaudHeader8113F1Name = "KWP Fast Init 9600 Baud, Header 81 13 F1, 9.893k b/s";
        public static ConnectionProfile KWPFastInit9600BaudHeader8113F1 = new ConnectionProfile(KWPFastInit9600BaudHeader8113F1Name)
        {
            channelType = ChannelType.KLine,
            speed = 9600,
            elmSetHeader = "81:13:F1"
        };

        readonly static string KWPFastInit4800BaudHeader8113F1Name = "KWP Fast Init 4800 Baud, Header 81 13 F1";
        public static ConnectionProfile KWPFastInit4800BaudHeader8113F1 = new ConnectionProfile(KWPFastInit4800BaudHeader8113F1Name)
        {
            channelType = ChannelType.KLine,
            speed = 4800,
            elmSetHeader = "81:13:F1"
        };

        /// <summary>
        /// The two maps are inverses. A request header 83:F1:10 maps to F0:10:FC, and a response
        /// header F0:10:FC maps back to 83:F1:10. The 80:13 header profiles below follow the same
        /// pattern, each with its own pair.
        /// </summary>
        readonly static string KWPFastInit10400BaudHeader8110FCName = "KWP Fast Init 10400 Baud, Header 81 10 FC";
        public static ConnectionProfile KWPFastInit10400BaudHeader8110FC = new ConnectionProfile(KWPFastInit10400BaudHeader8110FCName)
        {
            channelType = ChannelType.KLine,
            speed = 10400,
            elmSetHeader = "81:10:FC",
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "83:F1:10", "F0:10:FC" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "F0:10:FC", "83:F1:10" }
            }
        };

        /// <summary>
        /// Uses the pair 83:F1:11 and F1:11:13; the 9600 variant below repeats it.
        /// </summary>
        readonly static string KWPFastInit10400BaudHeader8013F1Name = "KWP Fast Init 10400 Baud, Header 80 13 F1";
        public static ConnectionProfile KWPFastInit10400BaudHeader8013F1 = new ConnectionProfile(KWPFastInit10400BaudHeader8013F1Name)
        {
            channelType = ChannelType.KLine,
            speed = 10400,
            elmSetHeader = "80:13:F1",
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "83:F1:11", "F1:11:13" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "F1:11:13", "83:F1:11" }
            }
        };

        readonly static string KWPFastInit9600BaudHeader8013F1Name = "KWP Fast Init 9600 Baud, Header 80 13 F1";
        public static ConnectionProfile KWPFastInit9600BaudHeader8013F1 = new ConnectionProfile(KWPFastInit9600BaudHeader8013F1Name)
        {
            channelType = ChannelType.KLine,
            speed = 9600,
            elmSetHeader = "80:13:F1",
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "83:F1:11", "F1:11:13" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "F1:11:13", "83:F1:11" }
            }
        };

        /// <summary>
        /// Uses the pair 83:F1:11 and F7:11:13, which both the FC and F0 variants share.
        /// </summary>
        readonly static string KWPFastInit10400BaudHeader8013FCName = "KWP Fast Init 10400 Baud, Header 80 13 FC";
        public static ConnectionProfile KWPFastInit10400BaudHeader8013FC = new ConnectionProfile(KWPFastInit10400BaudHeader8013FCName)
        {
            channelType = ChannelType.KLine,
            speed = 10400,
            elmSetHeader = "80:13:FC",
            isoRequestHeaderModuleToValue = new Dictionary<string,string>()
            {
                { "83:F1:11", "F7:11:13" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "F7:11:13", "83:F1:11" }
            }
        };

        readonly static string KWPFastInit9600BaudHeader8013FCName = "KWP Fast Init 9600 Baud, Header 80 13 FC";
        public static ConnectionProfile KWPFastInit9600BaudHeader8013FC = new ConnectionProfile(KWPFastInit9600BaudHeader8013FCName)
        {
            channelType = ChannelType.KLine,
            speed = 9600,
            elmSetHeader = "80:13:FC",
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "83:F1:11", "F7:11:13" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "F7:11:13", "83:F1:11" }
            }
        };

        /// <summary>
        /// Differs from KWPFastInit9600BaudHeader8013FC only in the header the adapter is given,
        /// 80:13:F0.
        /// </summary>
        readonly static string KWPFastInit9600BaudHeader8013F0Name = "KWP Fast Init 9600 Baud, Header 81 13 F0";
        public static ConnectionProfile KWPFastInit9600BaudHeader8013F0 = new ConnectionProfile(KWPFastInit9600BaudHeader8013F0Name)
        {
            channelType = ChannelType.KLine,
            speed = 9600,
            elmSetHeader = "80:13:F0",
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "83:F1:11", "F7:11:13" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "F7:11:13", "83:F1:11" }
            }
        };

        /// <summary>
        /// A five-baud KLine profile with header 81:13:F0. Its address and maps match those of the
        /// 81:13:F1 five-baud profiles.
        /// </summary>
        readonly static string KWP5BaudInit9600BaudInitAddress13Header8013F0Name = "KWP 5 Baud Init 9600 Baud Init, Address 13, Header 81 13 F0";
        public static ConnectionProfile KWP5BaudInit9600BaudInitAddress13Header8013F0 = new ConnectionProfile(KWP5BaudInit9600BaudInitAddress13Header8013F0Name)
        {
            channelType = ChannelType.KLine,
            isoFiveBaudInitialization = true,
            elmSetHeader = "81:13:F0",
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:6B", "82:F1:13" }
            }
        };

        /// <summary>
        /// Has the same settings as KWP5BaudInit10400BaudInitAddress13Header8113F1 and the 9600
        /// variant that follows it, each with its own dictionaries.
        /// </summary>
        readonly static string KWP5BaudInit10400BaudInitAddress13Header8013F1Name = "KWP 5 Baud Init 10400 Baud Init, Address 13, Header 81 13 F1, 9.899k b/s";
        public static ConnectionProfile KWP5BaudInit10400BaudInitAddress13Header8013F1 = new ConnectionProfile(KWP5BaudInit10400BaudInitAddress13Header8013F1Name)
        {
            channelType = ChannelType.KLine,
            isoFiveBaudInitialization = true,
            elmSetHeader = "81:13:F1",
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:6B", "82:F1:13" }
            }
        };

        readonly static string KWP5BaudInit9600BaudInitAddress13Header8013F1Name = "KWP 5 Baud Init 9600 Baud Init, Address 13, Header 81 13 F1, 9.893k b/s";
        public static ConnectionProfile KWP5BaudInit9600BaudInitAddress13Header8013F1 = new ConnectionProfile(KWP5BaudInit9600BaudInitAddress13Header8013F1Name)
        {
            channelType = ChannelType.KLine,
            isoFiveBaudInitialization = true,
            elmSetHeader = "81:13:F1",
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:6B", "82:F1:13" }
            }
        };

        /// <summary>
        /// Uses header 81:13:FC, with the same address and maps as the other five-baud KLine
        /// profiles.
        /// </summary>
        readonly static string KWP5BaudInit10400BaudInitAddress13Header8013FCName = "KWP 5 Baud Init 10400 Baud Init, Address 13, Header 81 13 FC, 10.4 Kb/s";
        public static ConnectionProfile KWP5BaudInit10400BaudInitAddress13Header8013FC = new ConnectionProfile(KWP5BaudInit10400BaudInitAddress13Header8013FCName)
        {
            channelType = ChannelType.KLine,
            isoFiveBaudInitialization = true,
            elmSetHeader = "81:13:FC",
            isoInitializationAddress = EcuId.OBDAllSystems,
            isoRequestHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "6B:13:FE", "68:6A:F1" },
                { "6B:13:11", "68:6A:F1" }
            },
            isoResponseHeaderModuleToValue = new Dictionary<string, string>()
            {
                { "3F:41:6B", "82:F1:13" }
            }
        };

        /// <summary>
        /// Builds a new array on each access, with 27 entries in declaration order. Callers can
        /// reorder or trim their copy without affecting this class, but the profile objects in it
        /// are still the shared statics. A new profile must be added here as well as declared, or
        /// All will not return it.
        /// </summary>
        public static ConnectionProfile[] All
        {
            get
            {
                return new ConnectionProfile[]
                {
                    ISO9600Baud,
                    ISO4800Baud,
                    ISO4800BaudInitAddress13,
                    ISO4800BaudInitAddress7A,
                    KWP5BaudInit9600Baud,
                    KWP5BaudInit4800Baud,
                    KWP5BaudInit4800BaudInitAddress13,
                    KWP5BaudInit4800BaudInitAddress7A,
                    KWP5BaudInit9600BaudInitAddress13,
                    KWP5BaudInit9600BaudInitAddress13Header8113F1,
                    KWP5BaudInit9600BaudInitAddress7A,
                    KWP5BaudInit10400BaudInitAddress13Header8113F1,
                    KWPFastInit9600Baud,
                    KWPFastInit4800Baud,
                    KWPFastInit10400BaudHeader8113F1,
                    KWPFastInit9600BaudHeader8113F1,
                    KWPFastInit4800BaudHeader8113F1,
                    KWPFastInit10400BaudHeader8110FC,
                    KWPFastInit10400BaudHeader8013F1,
                    KWPFastInit9600BaudHeader8013F1,
                    KWPFastInit10400BaudHeader8013FC,
                    KWPFastInit9600BaudHeader8013FC,
                    KWPFastInit9600BaudHeader8013F0,
                    KWP5BaudInit9600BaudInitAddress13Header8013F0,
                    KWP5BaudInit10400BaudInitAddress13Header8013F1,
                    KWP5BaudInit9600BaudInitAddress13Header8013F1,
                    KWP5BaudInit10400BaudInitAddress13Header8013FC
                };
            }
        }
    }
}
