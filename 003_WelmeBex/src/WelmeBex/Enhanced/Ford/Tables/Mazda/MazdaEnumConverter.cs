/*
 * Holds the list of states for an enum converter and exposes their lowest and highest Value.
 */
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaEnumConverter : MazdaConverter
    {
        public List<MazdaEnumConverterState> States { get; set; }

        /// <summary>
        /// Throws when States is null or empty, because Select and Min do not accept a null source
        /// and Min on an empty int sequence throws.
        /// </summary>
        internal int MinStateValue => States.Select(x => x.Value).Min();

        internal int MaxStateValue => States.Select(x => x.Value).Max();
    }
}
