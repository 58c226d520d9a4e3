/*
 * Describes trouble-code status: a ParameterStatus pairs an on/off state and a count with a
 * DataFrame, and its text form embeds the frame's own text. DataFrame is the abstract base whose
 * derived types supply the slot list, length, validation and XML output, and its ToString walks
 * that slot list. StatusList, EntryCatalog and NamedCodeList are containers over these values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using App.Core;
using WelmeBex.Resources.General;

#pragma warning disable 1591

namespace Diagnostics
{
    /// <summary>
    /// Holds a trouble code status.
    /// </summary>
    public partial class ParameterStatus
    {
        /// <summary>
        /// This field and the name below are not readonly and the constructor does not set them, so
        /// they stay null until other code of the class assigns them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterId _parameterId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _isOn;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _count;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly DataFrame _frame;

        ///<inheritdoc cref="ParameterStatus"/>
        internal ParameterStatus(bool on, int count,
            DataFrame frame)
        {
            _isOn = on;
            _count = count;
            _frame = frame;
        }

        public override string ToString()
        {
            // The format arguments are positional: state, label, count, newline, then the frame,
            // whose text is a multi-line slot listing; a placeholder past index 4 in the format
            // string throws FormatException.
            string state = IsOn ? Strings.OnText : Strings.OffText;
            return string.Format((string)ResourceLookup.almg(), state,
                Strings.TroubleCodesText, Count, Environment.NewLine, Frame);
        }
    }


    /// <summary>
    /// A list of <see cref="ParameterStatus"/> entries.
    /// </summary>
    public class StatusList : IEnumerable<ParameterStatus>
    {
        public IEnumerator<ParameterStatus> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Created empty with the object and readonly, so enumeration never meets null and yields
        /// nothing until items are added.
        /// </summary>
        private readonly List<ParameterStatus> _items = 
            new List<ParameterStatus>();
    }


    /// <summary>
    /// A catalog of <see cref="NamedCodeList"/> entries.
    /// </summary>
    public class EntryCatalog
    {
        private readonly List<NamedCodeList> _entries = 
            new List<NamedCodeList>();
    }

    /// <summary>
    /// A named list of codes.
    /// </summary>
    public class NamedCodeList
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _name;

        /// <summary>
        /// Holds the caller's list itself, not a copy, so later changes to that list show through
        /// here.
        /// </summary>
        private readonly List<string> _codes;

        internal NamedCodeList(string name, 
            List<string> codes)
        {
            _name = name;
            _codes = codes;
        }
    }


    /// <summary>
    /// Base for frames made up of <see cref="TestStatus"/> slots and a payload.
    /// </summary>
    public abstract class DataFrame
    {
        /// <summary>
        /// Stores whatever array the constructor received; derived frames pass a new array, but a
        /// caller handing in its own array shares it.
        /// </summary>
        protected readonly byte[] payload;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _flag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot5;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot6;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot7;

        /// <summary>
        /// Gets the length of the frame.
        /// </summary>
        public abstract int Length { get; }

        /// <summary>
        /// Determines if the given responses match this frame.
        /// </summary>
        internal abstract bool TryValidate(ConnectionSettings2 settings, List<string> 
            responses);

        /// <summary>
        /// Gets the slot at the given index.
        /// </summary>
        public abstract TestStatus GetSlot(int index);

        /// <summary>
        /// Gets all the slots of this frame.
        /// </summary>
        public abstract List<TestStatus> GetAllSlots();

        /// <summary>
        /// Writes this frame as XML.
        /// </summary>
        public abstract void WriteXml(XmlWriter writer, CultureInfo culture);

        /// <summary>
        /// The seven slots are stored in argument order; derived frames choose which of their slots
        /// fill these positions.
        /// </summary>
        internal DataFrame(bool flag, TestStatus slot1, TestStatus slot2,
            TestStatus slot3, TestStatus slot4, TestStatus slot5, TestStatus slot6,
            TestStatus slot7, params byte[] bytes)
        {
            _flag = flag;
            _slot1 = slot1;
            _slot2 = slot2;
            _slot3 = slot3;
            _slot4 = slot4;
            _slot5 = slot5;
            _slot6 = slot6;
            _slot7 = slot7;
            payload = bytes;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _t = new System.Text.StringBuilder();
            // Depends on the derived GetAllSlots; each slot adds one line made of its acfc value,
            // a separator from the resource table and its own text, and an empty slot list yields
            // no text.
            foreach (TestStatus _r in GetAllSlots())
            {
                _t.Append(_r.acfc);
                _t.Append((string)ResourceLookup.agzh());
                _t.AppendLine(_r.ToString());
            }

            return _t.ToString();
        }
    }
}
