namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// A source of the enhanced diagnostic's modules; nothing asks it for more than the diagnostic.
/// </summary>
public interface IEnhancedModuleProvider
{
}
