/*
 * Names a response byte by its zero-based index, which Evaluate bounds-checks and then reads.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class DataIndexToken : IdentifierToken
    {
        internal DataIndexToken(int dataIndex)
        {
            this.dataIndex = dataIndex;
        }

        internal int DataIndex => this.dataIndex;

        private readonly int dataIndex;
    }
}
