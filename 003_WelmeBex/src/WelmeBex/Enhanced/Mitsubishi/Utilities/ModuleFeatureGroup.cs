/*
 * Holds modules under an Identifier, with a set of feature names and a settable SelectedFeature.
 * Modules is exposed only as IEnumerable, so callers can enumerate it but not add to it.
 */
namespace WelmeBex.Enhanced.Mitsubishi.Utilities
{
	public class ModuleFeatureGroup
	{
		private readonly List<Tables.Module> modules;
		private readonly bool requiresUserSelection;
		private readonly bool requiresReadingDiagVersion;
		private string selectedFeature;

		public IEnumerable<Tables.Module> Modules => this.modules;

		public bool RequiresUserSelection { get; }

		public bool RequiresReadingDiagVersion { get; }

		public string Identifier { get; }

		public IEnumerable<string> Features { get; }

		public string SelectedFeature
		{
			get;
			set;
		}
	}
}
