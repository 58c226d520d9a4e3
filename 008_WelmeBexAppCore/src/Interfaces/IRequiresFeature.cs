/*
 * Reports whether a feature is supported, and offers a call to recheck it.
 */
namespace WelmeBex.AppCore.Interfaces;

public interface IRequiresFeature
{
   bool IsFeatureSupported { get; }
   void RefreshFeatureSupport();
}
