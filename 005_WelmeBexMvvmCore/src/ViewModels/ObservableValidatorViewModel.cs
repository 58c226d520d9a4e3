using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace WelmeBex.Mvvm.Core.ViewModels
{
	/// <summary>
	/// Base for view models that report validation errors, passing all error storage and events to
	/// one manager per instance.
	/// </summary>
	public abstract class ObservableValidatorViewModel
		: ObservableViewModel,
		INotifyDataErrorInfo
	{
		private readonly NotifyDataErrorInfoManager notifyDataErrorInfoManager;

		public bool HasErrors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => notifyDataErrorInfoManager.HasErrors;
		}

		public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add => notifyDataErrorInfoManager.ErrorsChanged += value;
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove => notifyDataErrorInfoManager.ErrorsChanged -= value;
		}

		/// <summary>
		/// The property name defaults to the calling member, so call this from inside the property
		/// being validated; the message must be non-blank with no whitespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddError(
			[CallerMemberName] string propertyName = default!,
			string errorMessage = default!
			) => notifyDataErrorInfoManager.AddError(propertyName, errorMessage);

		/// <summary>
		/// Pass true to clear the property's error and notify, false to record errorMessage without
		/// notifying.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void UpdateErrors(bool hasValidValue,[CallerMemberName]string propertyName=default!,string errorMessage= default!)=> notifyDataErrorInfoManager.UpdateErrors(hasValidValue, propertyName,errorMessage);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ObservableValidatorViewModel() : base() => notifyDataErrorInfoManager = new();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable GetErrors(string? propertyName)
			=> notifyDataErrorInfoManager.GetErrors(propertyName);
	}
}
