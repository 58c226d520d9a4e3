/*
 * Keeps at most one error message per property name and exposes it through INotifyDataErrorInfo.
 * UpdateErrors is the single write path: AddError forwards to it with false, and each change
 * notifies through the errorsChanged delegate that the custom event accessors maintain. GetErrors
 * yields the stored message or nothing.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.Core
{
	public class NotifyDataErrorInfoManager
		: INotifyDataErrorInfo
	{
		/// <summary>
		/// Keyed by property name, so a second message for the same property replaces the first
		/// instead of adding to it.
		/// </summary>
		private readonly Dictionary<string, string> errors;
		private EventHandler<DataErrorsChangedEventArgs>? errorsChanged;

		/// <summary>
		/// Stays true until UpdateErrors(true, ...) has removed every property's entry.
		/// </summary>
		public bool HasErrors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => errors.Any();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddError([CallerMemberName] string? propertyName = null, string? errorMessage = null)
			=> UpdateErrors(false, propertyName, errorMessage);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateErrors(bool hasValidValue, [CallerMemberName] string? propertyName = null, string? errorMessage = null)
		{
			string propName = propertyName.ThrowIfNullOrEmpty();

			// Clearing raises ErrorsChanged only when the property actually had an
			// error; adding or replacing a message always raises it.
			if (hasValidValue)
			{
				if (errors.Remove(propName))
					errorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propName));
			}
			else
			{
				errors[propName] = errorMessage.ThrowIfNullOrWhiteSpace().ThrowIfContainsAnyWhiteSpace();
				errorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propName));
			}
		}

		public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add => errorsChanged = errorsChanged is null
				? value
				: errorsChanged + value;

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove => errorsChanged = errorsChanged is null
				? null
				: errorsChanged - value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NotifyDataErrorInfoManager() => errors = [];

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable GetErrors(string? propertyName)
		{
			// A null name or a property without an entry yields an empty sequence.
			if (propertyName is not null && errors.TryGetValue(propertyName, out string? error))
				yield return error;
		}
	}
}
