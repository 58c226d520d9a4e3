/*
 * Maps a title-text row to its table through TableMapping. ToString returns ConfigName, so the
 * record prints as that name wherever it is turned into text.
 */
namespace App.Data2
{
    [TableMapping(SchemaInfo.TableKind.TitleTexts)]
    public partial class TitleText
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;

        public override string ToString()
        {
            return ConfigName;
        }
    }
}
