/*
 * Event argument types that each carry the values of one notification: a connection type, pairs of
 * flags, a parameter map with its current entry, a selection list or two strings. Most are fixed
 * at construction; CompletedEventArgs and ParameterMapEventArgs each keep one field that is not
 * readonly and is set through a property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using App.Iteration;
using Configuration3;
using Model;

namespace Diagnostics
{
    public class TransportEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ConnectionType _connectionType;

        internal TransportEventArgs(ConnectionType connectionType)
        {
            _connectionType = connectionType;
        }
    }


    public class StateEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _first;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _second;

        public StateEventArgs(bool first, bool second)
        {
            _first = first;
            _second = second;
        }
    }


    public partial class CompletedEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _first;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _second;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _handled;

        /// <summary>
        /// Defaults handled to false, so the event starts as not handled.
        /// </summary>
        public CompletedEventArgs(bool first, bool second) : this(first, second, false)
        {
        }

        public CompletedEventArgs(bool first, bool second, bool handled)
        {
            _first = first;
            _second = second;
            // Goes through the Handled property rather than the field, so any logic in its setter
            // also runs at construction.
            Handled = handled;
        }
    }


    public class OutcomeEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _first;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _second;

        public OutcomeEventArgs(bool first, bool second)
        {
            _first = first;
            _second = second;
        }
    }


    public partial class ParameterMapEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ResultIndex _index;

        /// <summary>
        /// The dictionary is kept by reference, so handlers share the caller's map rather than a
        /// snapshot.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Dictionary<ParameterId, string> _parameters;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterId _currentParameter;

        public ParameterMapEventArgs(ResultIndex index, Dictionary<ParameterId, string> parameters,
            ParameterId currentParameter)
        {
            _index = index;
            _parameters = parameters;
            // Set through the CurrentParameter property, like Handled above; its field is the only
            // one here that is not readonly.
            CurrentParameter = currentParameter;
        }
    }


    public class SessionEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SelectionList _selection;

        public SessionEventArgs(SelectionList selection)
        {
            _selection = selection;
        }
    }


    public class TextEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _first;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _second;

        public TextEventArgs(string first, string second)
        {
            _first = first;
            _second = second;
        }
    }
}
