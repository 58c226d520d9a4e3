using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// Represents a support parameter that contains an address and number of bytes to read.
    /// </summary>
    public class SupportParameter
    {
		/// <summary>
		/// Gets or sets the identifier of this support parameter.
		/// </summary>
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }
		/// <summary>
		/// Gets or sets the ECU that this support parameter is for.
		/// </summary>
		[Preserve(Conditional = true)]
		public int EcuId { get; set; }
		/// <summary>
		/// Gets or sets the memory address of this support parameter.
		/// </summary>
		[Preserve(Conditional = true)]
        public ushort Address { get; set; }
		/// <summary>
		/// Gets or sets the number of bytes to read from this support parameter.
		/// </summary>
		[Preserve(Conditional = true)]
        public int Size { get; set; }
    }
}
