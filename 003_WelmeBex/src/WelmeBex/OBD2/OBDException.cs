namespace WelmeBex.OBD2
{
    /// <summary>
    /// A vehicle response that cannot be decoded, such as one of the wrong length.
    /// </summary>
    public class OBDException : Exception
    {
        public OBDException(string message)
            : base(message)
        {
        }
    }
}
