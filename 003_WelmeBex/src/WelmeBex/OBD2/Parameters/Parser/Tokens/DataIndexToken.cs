namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Token that refers to a data byte by its index.
    /// </summary>
    internal class DataIndexToken : IdentifierToken
    {
        internal int DataIndex
        {
            get;
        }

        private readonly int dataIndex;
    }
}
