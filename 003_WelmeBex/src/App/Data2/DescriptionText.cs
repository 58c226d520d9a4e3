/*
 * Maps a description-text row to its table through TableMapping. ToString hands back LongDesc, so
 * the row prints as its long description.
 */
namespace App.Data2
{
    [TableMapping(SchemaInfo.TableKind.DescriptionTexts)]
    public partial class DescriptionText
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;

        public override string ToString()
        {
            return LongDesc;
        }
    }
}
