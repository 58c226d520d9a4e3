/*
 * Holds the names used for the local database's tables and columns. There are seventy-nine
 * strings, name00 to name78, and each is filled once from its own ResourceLookup member when the
 * class is first touched. The ColumnKind enum has the same count of values, 0 to 78. Record types
 * pass a ColumnKind to TableNameAttribute or ColumnNameAttribute, which hand it to ewn when the
 * attribute is read by reflection. C# allows only constants as attribute arguments, and these
 * readonly strings are not constants, so the enum stands in as the argument.
 */
using App.Core;

namespace Models
{
    internal class SchemaNames
    {
        /// <summary>
        /// All seventy-nine fields are private and readonly, so the static constructor is the only
        /// place that sets them. Each field gets a different lookup member; no two share one.
        /// </summary>
        private static readonly string name00;
        private static readonly string name01;
        private static readonly string name02;
        private static readonly string name03;
        private static readonly string name04;
        private static readonly string name05;
        private static readonly string name06;
        private static readonly string name07;
        private static readonly string name08;
        private static readonly string name09;
        private static readonly string name10;
        private static readonly string name11;
        private static readonly string name12;
        private static readonly string name13;
        private static readonly string name14;
        private static readonly string name15;
        private static readonly string name16;
        private static readonly string name17;
        private static readonly string name18;
        private static readonly string name19;
        private static readonly string name20;
        private static readonly string name21;
        private static readonly string name22;
        private static readonly string name23;
        private static readonly string name24;
        private static readonly string name25;
        private static readonly string name26;
        private static readonly string name27;
        private static readonly string name28;
        private static readonly string name29;
        private static readonly string name30;
        private static readonly string name31;
        private static readonly string name32;
        private static readonly string name33;
        private static readonly string name34;
        private static readonly string name35;
        private static readonly string name36;
        private static readonly string name37;
        private static readonly string name38;
        private static readonly string name39;
        private static readonly string name40;
        private static readonly string name41;
        private static readonly string name42;
        private static readonly string name43;
        private static readonly string name44;
        private static readonly string name45;
        private static readonly string name46;
        private static readonly string name47;
        private static readonly string name48;
        private static readonly string name49;
        private static readonly string name50;
        private static readonly string name51;
        private static readonly string name52;
        private static readonly string name53;
        private static readonly string name54;
        private static readonly string name55;
        private static readonly string name56;
        private static readonly string name57;
        private static readonly string name58;
        private static readonly string name59;
        private static readonly string name60;
        private static readonly string name61;
        private static readonly string name62;
        private static readonly string name63;
        private static readonly string name64;
        private static readonly string name65;
        private static readonly string name66;
        private static readonly string name67;
        private static readonly string name68;
        private static readonly string name69;
        private static readonly string name70;
        private static readonly string name71;
        private static readonly string name72;
        private static readonly string name73;
        private static readonly string name74;
        private static readonly string name75;
        private static readonly string name76;
        private static readonly string name77;
        private static readonly string name78;
        /// <summary>
        /// The runtime runs this exactly once, at the first access to the type, and other threads
        /// wait until it finishes. The assignments do not depend on each other, so their order is
        /// free. If any lookup or cast throws, every later use of SchemaNames throws
        /// TypeInitializationException.
        /// </summary>
        static SchemaNames()
        {
            name00 = (string)ResourceLookup.agrs();
            name01 = (string)ResourceLookup.agqz();
            name02 = (string)ResourceLookup.aklm();
            name03 = (string)ResourceLookup.agrt();
            name04 = (string)ResourceLookup.agru();
            name05 = (string)ResourceLookup.agrv();
            name06 = (string)ResourceLookup.agrw();
            name07 = (string)ResourceLookup.agrx();
            name08 = (string)ResourceLookup.agry();
            name09 = (string)ResourceLookup.agrz();
            name10 = (string)ResourceLookup.agst();
            name11 = (string)ResourceLookup.agza();
            // name12 starts a run taken from the alz lookups. The same group later fills name15 to
            // name17, name19, name20, name24, name39, name49 and name51 to name54.
            name12 = (string)ResourceLookup.alzn();
            name13 = (string)ResourceLookup.agrc();
            name14 = (string)ResourceLookup.agtc();
            name15 = (string)ResourceLookup.alzo();
            name16 = (string)ResourceLookup.alzp();
            name17 = (string)ResourceLookup.alzq();
            name18 = (string)ResourceLookup.agsy();
            name19 = (string)ResourceLookup.alzr();
            name20 = (string)ResourceLookup.alzs();
            name21 = (string)ResourceLookup.agsz();
            name22 = (string)ResourceLookup.agra();
            name23 = (string)ResourceLookup.agta();
            name24 = (string)ResourceLookup.alzt();
            name25 = (string)ResourceLookup.agti();
            name26 = (string)ResourceLookup.agtd();
            name27 = (string)ResourceLookup.agte();
            name28 = (string)ResourceLookup.agtg();
            name29 = (string)ResourceLookup.agsm();
            name30 = (string)ResourceLookup.agsk();
            name31 = (string)ResourceLookup.agsl();
            name32 = (string)ResourceLookup.agsn();
            name33 = (string)ResourceLookup.agys();
            name34 = (string)ResourceLookup.agth();
            name35 = (string)ResourceLookup.agyt();
            name36 = (string)ResourceLookup.agrr();
            name37 = (string)ResourceLookup.agzw();
            name38 = (string)ResourceLookup.agyy();
            name39 = (string)ResourceLookup.alzu();
            name40 = (string)ResourceLookup.agtf();
            name41 = (string)ResourceLookup.agtm();
            name42 = (string)ResourceLookup.agty();
            name43 = (string)ResourceLookup.agtt();
            name44 = (string)ResourceLookup.agsu();
            name45 = (string)ResourceLookup.agtu();
            name46 = (string)ResourceLookup.agtv();
            name47 = (string)ResourceLookup.agtw();
            name48 = (string)ResourceLookup.agtz();
            name49 = (string)ResourceLookup.alzv();
            name50 = (string)ResourceLookup.agua();
            name51 = (string)ResourceLookup.alzw();
            name52 = (string)ResourceLookup.alzx();
            name53 = (string)ResourceLookup.alzy();
            name54 = (string)ResourceLookup.alzz();
            // From here to the end, the lookups amaa to amax fill name55 to name78 one for one and
            // in order.
            name55 = (string)ResourceLookup.amaa();
            name56 = (string)ResourceLookup.amab();
            name57 = (string)ResourceLookup.amac();
            name58 = (string)ResourceLookup.amad();
            name59 = (string)ResourceLookup.amae();
            name60 = (string)ResourceLookup.amaf();
            name61 = (string)ResourceLookup.amag();
            name62 = (string)ResourceLookup.amah();
            name63 = (string)ResourceLookup.amai();
            name64 = (string)ResourceLookup.amaj();
            name65 = (string)ResourceLookup.amak();
            name66 = (string)ResourceLookup.amal();
            name67 = (string)ResourceLookup.amam();
            name68 = (string)ResourceLookup.aman();
            name69 = (string)ResourceLookup.amao();
            name70 = (string)ResourceLookup.amap();
            name71 = (string)ResourceLookup.amaq();
            name72 = (string)ResourceLookup.amar();
            name73 = (string)ResourceLookup.amas();
            name74 = (string)ResourceLookup.amat();
            name75 = (string)ResourceLookup.amau();
            name76 = (string)ResourceLookup.amav();
            name77 = (string)ResourceLookup.amaw();
            name78 = (string)ResourceLookup.amax();
        }
        /// <summary>
        /// Every value is written out, so each member keeps its number if members are reordered or
        /// inserted. A stored int or a cast sees the number, not the member name. Each member's
        /// number matches the digits in its name, Kind00 to Kind78, as the fields run name00 to
        /// name78.
        /// </summary>
        internal enum ColumnKind
        {
            /// <summary>
            /// Kind00 is 0, which is also default(ColumnKind), so an unset ColumnKind acts as
            /// Kind00.
            /// </summary>
            Kind00 = 0,
            Kind01 = 1,
            Kind02 = 2,
            Kind03 = 3,
            Kind04 = 4,
            Kind05 = 5,
            Kind06 = 6,
            Kind07 = 7,
            Kind08 = 8,
            Kind09 = 9,
            Kind10 = 10,
            Kind11 = 11,
            Kind12 = 12,
            Kind13 = 13,
            Kind14 = 14,
            Kind15 = 15,
            Kind16 = 16,
            Kind17 = 17,
            Kind18 = 18,
            Kind19 = 19,
            Kind20 = 20,
            Kind21 = 21,
            Kind22 = 22,
            Kind23 = 23,
            Kind24 = 24,
            Kind25 = 25,
            Kind26 = 26,
            Kind27 = 27,
            Kind28 = 28,
            Kind29 = 29,
            Kind30 = 30,
            Kind31 = 31,
            Kind32 = 32,
            Kind33 = 33,
            Kind34 = 34,
            Kind35 = 35,
            Kind36 = 36,
            Kind37 = 37,
            Kind38 = 38,
            /// <summary>
            /// Kind39 is passed to TableNameAttribute on CacheEntry, so it names that row type's
            /// table.
            /// </summary>
            Kind39 = 39,
            Kind40 = 40,
            /// <summary>
            /// Kind41 names the table of NamedEntry.
            /// </summary>
            Kind41 = 41,
            /// <summary>
            /// Kind42 names the table of ShortRecord.
            /// </summary>
            Kind42 = 42,
            /// <summary>
            /// Kind43 names the table of CounterSet.
            /// </summary>
            Kind43 = 43,
            Kind44 = 44,
            Kind45 = 45,
            Kind46 = 46,
            Kind47 = 47,
            /// <summary>
            /// Kind48 names the table of TitledRecord.
            /// </summary>
            Kind48 = 48,
            /// <summary>
            /// Kind49 names the table of TripleCounter.
            /// </summary>
            Kind49 = 49,
            /// <summary>
            /// Kind50 names the table of LabelledRecord.
            /// </summary>
            Kind50 = 50,
            Kind51 = 51,
            Kind52 = 52,
            Kind53 = 53,
            Kind54 = 54,
            Kind55 = 55,
            Kind56 = 56,
            Kind57 = 57,
            Kind58 = 58,
            Kind59 = 59,
            Kind60 = 60,
            Kind61 = 61,
            Kind62 = 62,
            Kind63 = 63,
            Kind64 = 64,
            Kind65 = 65,
            Kind66 = 66,
            Kind67 = 67,
            Kind68 = 68,
            Kind69 = 69,
            Kind70 = 70,
            Kind71 = 71,
            Kind72 = 72,
            Kind73 = 73,
            Kind74 = 74,
            Kind75 = 75,
            Kind76 = 76,
            Kind77 = 77,
            /// <summary>
            /// Kind78 is the top value. Casting a larger int to ColumnKind still compiles and runs,
            /// but the result matches no named member, and Enum.IsDefined returns false for it.
            /// </summary>
            Kind78 = 78,
        }
    }
}
