/*
 * Maps a hint-text row to its table through TableMapping. ToString returns LongLocal, so the row
 * prints as that text.
 */
namespace App.Data2
{
    [TableMapping(SchemaInfo.TableKind.HintTexts)]
    public partial class HintText
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;

        public override string ToString()
        {
            return LongLocal;
        }
    }
}
