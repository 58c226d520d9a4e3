/*
 * Declares sqlite-net record types and the attribute plumbing that names their tables.
 * SchemaInfo's static constructor fills 81 read-only name fields from ResourceLookup, and
 * TableKind gives each slot a number. The mapping attributes turn a TableKind into a name through
 * SchemaInfo.GetTableName, so a record's table name is settled only when sqlite-net constructs its
 * attribute. Most records are plain rows keyed by an auto-incremented Id. Inventory and Address
 * override Equals to compare contents instead of identity.
 */
using App.Core;
using Filters;
using System;
using System.Collections.Generic;

namespace App.Data2
{
    /// <summary>
    /// These classes are for the database. They are required in the OBD2 library because we need them for serialization
    /// but they will also be used by other applications in the future where they will need to be stored in the database
    /// </summary>
    internal partial class SchemaInfo
    {
        /// <summary>
        /// TableName0 through TableName80 give 81 slots, one for each TableKind value from 0 to 80.
        /// Being static readonly, each is assigned once in the static constructor and stays fixed
        /// for the life of the AppDomain.
        /// </summary>
        private static readonly String TableName0;
        private static readonly String TableName1;
        private static readonly String TableName2;
        private static readonly String TableName3;
        private static readonly String TableName4;
        private static readonly String TableName5;
        private static readonly String TableName6;
        private static readonly String TableName7;
        private static readonly String TableName8;
        private static readonly String TableName9;
        private static readonly String TableName10;
        private static readonly String TableName11;
        private static readonly String TableName12;
        private static readonly String TableName13;
        private static readonly String TableName14;
        private static readonly String TableName15;
        private static readonly String TableName16;
        private static readonly String TableName17;
        private static readonly String TableName18;
        private static readonly String TableName19;
        private static readonly String TableName20;
        private static readonly String TableName21;
        private static readonly String TableName22;
        private static readonly String TableName23;
        private static readonly String TableName24;
        private static readonly String TableName25;
        private static readonly String TableName26;
        private static readonly String TableName27;
        private static readonly String TableName28;
        private static readonly String TableName29;
        private static readonly String TableName30;
        private static readonly String TableName31;
        private static readonly String TableName32;
        private static readonly String TableName33;
        private static readonly String TableName34;
        private static readonly String TableName35;
        private static readonly String TableName36;
        private static readonly String TableName37;
        private static readonly String TableName38;
        private static readonly String TableName39;
        private static readonly String TableName40;
        private static readonly String TableName41;
        private static readonly String TableName42;
        private static readonly String TableName43;
        private static readonly String TableName44;
        private static readonly String TableName45;
        private static readonly String TableName46;
        private static readonly String TableName47;
        private static readonly String TableName48;
        private static readonly String TableName49;
        private static readonly String TableName50;
        private static readonly String TableName51;
        private static readonly String TableName52;
        private static readonly String TableName53;
        private static readonly String TableName54;
        private static readonly String TableName55;
        private static readonly String TableName56;
        private static readonly String TableName57;
        private static readonly String TableName58;
        private static readonly String TableName59;
        private static readonly String TableName60;
        private static readonly String TableName61;
        private static readonly String TableName62;
        private static readonly String TableName63;
        private static readonly String TableName64;
        private static readonly String TableName65;
        private static readonly String TableName66;
        private static readonly String TableName67;
        private static readonly String TableName68;
        private static readonly String TableName69;
        private static readonly String TableName70;
        private static readonly String TableName71;
        private static readonly String TableName72;
        private static readonly String TableName73;
        private static readonly String TableName74;
        private static readonly String TableName75;
        private static readonly String TableName76;
        private static readonly String TableName77;
        private static readonly String TableName78;
        private static readonly String TableName79;
        private static readonly String TableName80;

        /// <summary>
        /// Runs once, before the first access to any static member of SchemaInfo, including the
        /// GetTableName call in a mapping attribute's constructor, so every name is loaded before
        /// any table is resolved. If any lookup throws, the type initializer fails and every later
        /// use of SchemaInfo throws TypeInitializationException.
        /// </summary>
        static SchemaInfo()
        {
            // Each result is cast to string. A null result is kept as null, and a result of
            // another type throws InvalidCastException inside the type initializer. The lookups
            // run strictly in field order, one per slot.
            TableName0 = (string)ResourceLookup.agqy();
            TableName1 = (string)ResourceLookup.agqz();
            TableName2 = (string)ResourceLookup.agra();
            TableName3 = (string)ResourceLookup.agrb();
            TableName4 = (string)ResourceLookup.agrc();
            TableName5 = (string)ResourceLookup.agrd();
            TableName6 = (string)ResourceLookup.agre();
            TableName7 = (string)ResourceLookup.agrf();
            TableName8 = (string)ResourceLookup.agrg();
            TableName9 = (string)ResourceLookup.agrh();
            TableName10 = (string)ResourceLookup.agri();
            TableName11 = (string)ResourceLookup.agrj();
            TableName12 = (string)ResourceLookup.agrk();
            TableName13 = (string)ResourceLookup.agrl();
            TableName14 = (string)ResourceLookup.agrm();
            TableName15 = (string)ResourceLookup.agrn();
            TableName16 = (string)ResourceLookup.agro();
            TableName17 = (string)ResourceLookup.agrp();
            TableName18 = (string)ResourceLookup.agrq();
            TableName19 = (string)ResourceLookup.agrr();
            TableName20 = (string)ResourceLookup.agrs();
            TableName21 = (string)ResourceLookup.agrt();
            TableName22 = (string)ResourceLookup.agru();
            TableName23 = (string)ResourceLookup.agrv();
            TableName24 = (string)ResourceLookup.agrw();
            TableName25 = (string)ResourceLookup.agrx();
            TableName26 = (string)ResourceLookup.agry();
            TableName27 = (string)ResourceLookup.agrz();
            TableName28 = (string)ResourceLookup.agsa();
            TableName29 = (string)ResourceLookup.agsb();
            TableName30 = (string)ResourceLookup.agsc();
            TableName31 = (string)ResourceLookup.agsd();
            TableName32 = (string)ResourceLookup.agse();
            TableName33 = (string)ResourceLookup.agsf();
            TableName34 = (string)ResourceLookup.agsg();
            TableName35 = (string)ResourceLookup.agsh();
            TableName36 = (string)ResourceLookup.agsi();
            TableName37 = (string)ResourceLookup.agsj();
            TableName38 = (string)ResourceLookup.agsk();
            TableName39 = (string)ResourceLookup.agsl();
            TableName40 = (string)ResourceLookup.agsm();
            TableName41 = (string)ResourceLookup.agsn();
            TableName42 = (string)ResourceLookup.agso();
            TableName43 = (string)ResourceLookup.agsp();
            TableName44 = (string)ResourceLookup.agsq();
            TableName45 = (string)ResourceLookup.agsr();
            TableName46 = (string)ResourceLookup.agss();
            TableName47 = (string)ResourceLookup.agst();
            TableName48 = (string)ResourceLookup.agsu();
            TableName49 = (string)ResourceLookup.agsv();
            TableName50 = (string)ResourceLookup.agsw();
            TableName51 = (string)ResourceLookup.agsx();
            TableName52 = (string)ResourceLookup.agsy();
            TableName53 = (string)ResourceLookup.agsz();
            TableName54 = (string)ResourceLookup.agta();
            TableName55 = (string)ResourceLookup.agtb();
            TableName56 = (string)ResourceLookup.agtc();
            TableName57 = (string)ResourceLookup.agtd();
            TableName58 = (string)ResourceLookup.agte();
            TableName59 = (string)ResourceLookup.agtf();
            TableName60 = (string)ResourceLookup.agtg();
            TableName61 = (string)ResourceLookup.agth();
            TableName62 = (string)ResourceLookup.agti();
            TableName63 = (string)ResourceLookup.agtj();
            TableName64 = (string)ResourceLookup.agtk();
            TableName65 = (string)ResourceLookup.agtl();
            TableName66 = (string)ResourceLookup.agtm();
            TableName67 = (string)ResourceLookup.agtn();
            TableName68 = (string)ResourceLookup.agto();
            TableName69 = (string)ResourceLookup.agtp();
            TableName70 = (string)ResourceLookup.agtq();
            TableName71 = (string)ResourceLookup.agtr();
            TableName72 = (string)ResourceLookup.agts();
            TableName73 = (string)ResourceLookup.agtt();
            TableName74 = (string)ResourceLookup.agtu();
            TableName75 = (string)ResourceLookup.agtv();
            TableName76 = (string)ResourceLookup.agtw();
            TableName77 = (string)ResourceLookup.agtx();
            TableName78 = (string)ResourceLookup.agty();
            TableName79 = (string)ResourceLookup.agtz();
            // The last assignment fills TableName80, matching Slot80, the highest TableKind value,
            // so the field count and the enum member count are both 81.
            TableName80 = (string)ResourceLookup.agua();
        }

        /// <summary>
        /// Members take implicit values from their position, starting at 0: Contact is 20, Tag 25,
        /// Category 27, Membership 28, Summary 30, Location 36, Note 45, Order 47, Label 53,
        /// Product 54, Attachment 64, Role 65, Session 66, Address 67, Region 72, Dimensions 73,
        /// and Slot80 is 80. The SlotN entries hold the positions between named members, so
        /// inserting or reordering any member shifts the value of every member after it.
        /// </summary>
        internal enum TableKind
        {
            Slot0,
            Slot1,
            Slot2,
            Slot3,
            Slot4,
            Slot5,
            Slot6,
            Slot7,
            Slot8,
            Slot9,
            Slot10,
            Slot11,
            Slot12,
            Slot13,
            Slot14,
            Slot15,
            Slot16,
            Slot17,
            Slot18,
            Slot19,
            Contact,
            Slot21,
            Slot22,
            Slot23,
            Slot24,
            Tag,
            Slot26,
            Category,
            Membership,
            Slot29,
            Summary,
            Slot31,
            Slot32,
            Slot33,
            Slot34,
            Slot35,
            Location,
            Slot37,
            Slot38,
            Slot39,
            Slot40,
            Slot41,
            Slot42,
            Slot43,
            Slot44,
            Note,
            Slot46,
            Order,
            Slot48,
            Slot49,
            Slot50,
            Slot51,
            Slot52,
            Label,
            Product,
            Slot55,
            Slot56,
            Slot57,
            Slot58,
            Slot59,
            Slot60,
            Slot61,
            Slot62,
            Slot63,
            Attachment,
            Role,
            Session,
            Address,
            Slot68,
            Slot69,
            Slot70,
            Slot71,
            Region,
            Dimensions,
            Slot74,
            Slot75,
            Slot76,
            Slot77,
            Slot78,
            Slot79,
            Slot80
        }
    }

    /// <summary>
    /// Database Live data Pid 
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Contact)]
    public class Contact
    {
        /// <summary>
        /// The PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// The name of the PID
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The PID code 
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The ECU ne
        /// </summary>
        public int EcuNumber { get; set; }

        /// <summary>
        /// The ECU name
        /// </summary>
        public string EcuName { get; set; }

        /// <summary>
        /// Position and Details carry no attributes, so sqlite-net maps them as plain columns under
        /// their property names. A row built without setting them stores 0 and null.
        /// </summary>
        public int Position { get; set; }

        public string Details { get; set; }
    }

    /// <summary>
    /// Database version information object
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Tag)]
    public class Tag
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Version number
        /// </summary>
        public string Version { get; set; }
    }

    /// <summary>
    /// Stores a command as it's called, this could be an AT command, frame, Header etc...
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Category)]
    public class Category
    {
        /// <summary>
        /// The unique ID of the command
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// The command 
        /// </summary>
        public string Command { get; set; }
    }

    /// <summary>
    /// Derives from sqlite-net's TableAttribute so that entity classes name their table by a
    /// TableKind instead of a literal. The name is resolved through SchemaInfo.GetTableName when
    /// the attribute is constructed, which happens when reflection reads it, and that call is also
    /// what first triggers SchemaInfo's static constructor.
    /// </summary>
    internal class TableMappingAttribute : SQLite.TableAttribute
    {
        internal TableMappingAttribute(SchemaInfo.TableKind kind) : base(SchemaInfo.GetTableName(kind)) { }
    }

    /// <summary>
    /// Does the same lookup for sqlite-net's ColumnAttribute, so a property can take its column
    /// name from a TableKind slot through the same GetTableName call as the table attribute.
    /// </summary>
    internal class ColumnMappingAttribute : SQLite.ColumnAttribute
    {
        internal ColumnMappingAttribute(SchemaInfo.TableKind kind) : base(SchemaInfo.GetTableName(kind)) { }
    }

    public partial class Inventory : KeyedEntity
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Holds Address records. Address.Equals compares masks and normalized code rather than Id,
        /// so two Address objects loaded from different rows can still be equal.
        /// </summary>
        public List<Address> Items { get; set; }

        /// <summary>
        /// A reference match returns true at once. A null or non-Inventory argument gives false
        /// through the as cast. Otherwise the result is whatever ItemsEqual reports for the other
        /// instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            var other = obj as Inventory;

            return other != null && ItemsEqual(other);
        }

        /// <summary>
        /// Hashes through the KeyedEntity base, not through Items.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    [TableMapping(SchemaInfo.TableKind.Address)]
    public partial class Address
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Number and Flags take no part in Equals or GetHashCode, so two rows that differ only in
        /// these fields, or in Id, are equal.
        /// </summary>
        public int Number { get; set; }

        public String Code { get; set; }

        public int Flags { get; set; }

        /// <summary>
        /// The three masks are compared exactly and are also written into the hash input, so any
        /// bit difference makes two addresses unequal.
        /// </summary>
        public long FirstMask { get; set; }

        public long SecondMask { get; set; }

        public long ThirdMask { get; set; }

        /// <summary>
        /// Returns Code unchanged, so the text is not normalized and a null Code yields null.
        /// </summary>
        public override string ToString() => Code;

        /// <summary>
        /// Two addresses are equal when the three masks match exactly and the normalized codes
        /// match ignoring case. For example, masks 1, 2, 3 against 1, 2, 4 give false whatever the
        /// codes are, while rows with Id 3 and Id 9 but the same masks and code give true.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            var other = obj as Address;

            return other != null
                && FirstMask == other.FirstMask
                && SecondMask == other.SecondMask
                && ThirdMask == other.ThirdMask
                && String.Equals(NormalizeCode(Code), NormalizeCode(other.Code), StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Code is upper-cased before NormalizeCode so that codes differing only in letter
            // case, which Equals treats alike, feed the same text to the hash. A null Code
            // stays null and is passed to NormalizeCode as Equals does.
            var upperCode = Code?.ToUpperInvariant();
            // The masks and the normalized code are formatted into one string with the agqx format
            // and hashed by HashHelper.cpp, so the hash draws on the same fields that Equals
            // compares.
            return HashHelper.cpp(String.Format((string)ResourceLookup.agqx(), FirstMask, SecondMask, ThirdMask, NormalizeCode(upperCode)));
        }
    }

    /// <summary>
    /// Region rows map to the table for TableKind value 72. Name is a single text column with no
    /// length or null rule here.
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Region)]
    public class Region
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        public String Name { get; set; }
    }

    /// <summary>
    /// Dimensions rows map to the table for TableKind value 73.
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Dimensions)]
    public class Dimensions
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Left, Top, Width and Height are plain ints with no range check, so negative or zero
        /// sizes are stored as given. Caption may be null.
        /// </summary>
        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public String Caption { get; set; }
    }
}
