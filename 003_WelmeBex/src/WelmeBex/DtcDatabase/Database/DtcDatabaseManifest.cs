/*
 * Pairs a version string with a database signature string, both freely settable.
 */
namespace WelmeBex.DtcDatabase.Database
{
	public class DtcDatabaseManifest
	{
		public string Version { get; set; }

		public string DatabaseSignature { get; set; }
	}
}
