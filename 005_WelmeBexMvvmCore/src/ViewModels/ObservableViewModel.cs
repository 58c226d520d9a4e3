using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;

namespace WelmeBex.Mvvm.Core.ViewModels
{
	/// <summary>
	/// Base of the view models: property change notification on CommunityToolkit.Mvvm's
	/// ObservableObject, with the busy flag that views bind to.
	/// </summary>
	public abstract class ObservableViewModel : ObservableObject
	{
		private bool isBusy;

		protected ObservableViewModel()
		{
		}

		public bool IsBusy
		{
			get => isBusy;
			set
			{
				if (SetProperty(ref isBusy, value))
					OnPropertyChanged(nameof(IsNotBusy));
			}
		}

		public bool IsNotBusy => !isBusy;

		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
			=> SetProperty(ref field, value, propertyName);

		protected bool TrySetProperty<T>(ref T storage, T value, [CallerMemberName] string? propertyName = null)
			=> SetProperty(ref storage, value, propertyName);

		public void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
			=> OnPropertyChanged(propertyName);

		/// <summary>
		/// Called when the view showing the view model has left.
		/// </summary>
		protected virtual void OnUnsubscribed()
		{
		}
	}
}
