using System.ComponentModel;

namespace WelmeBex.AppCore.Interfaces;

/// <summary>
/// Navigation code should check CanNavigateFrom before leaving this view model.
/// </summary>
public interface ICanNavigate : INotifyPropertyChanged
{
   /// <summary>
   /// Determines whether navigation may continue from this view model.
   /// </summary>
   bool CanNavigateFrom { get; }
}
