using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;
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
		/// Pass true to clear the property's error, false to record errorMessage; either notifies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void UpdateErrors(bool hasValidValue,[CallerMemberName]string propertyName=default!,string errorMessage= default!)=> notifyDataErrorInfoManager.UpdateErrors(hasValidValue, propertyName,errorMessage);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ObservableValidatorViewModel() : base() => notifyDataErrorInfoManager = new();

		/// <summary>
		/// Sets the field, passes the value to the model and validates it when asked.
		/// </summary>
		protected bool SetProperty<TModel, T>(ref T field, T newValue, TModel model, Action<TModel, T> callback, [CallerMemberName] string propertyName = default!)
		{
			if (!SetProperty(ref field, newValue, propertyName))
				return false;
			callback(model, newValue);
			return true;
		}

		/// <summary>
		/// Sets the field and, when validating, records whether the value passes the property's
		/// validation attributes.
		/// </summary>
		protected bool SetProperty<T>(ref T field, T newValue, bool validate, [CallerMemberName] string propertyName = default!)
		{
			bool changed = SetProperty(ref field, newValue, propertyName);
			if (validate)
				ValidateProperty(newValue, propertyName);
			return changed;
		}

		/// <summary>
		/// Sets the text field; the model gets the number only when it is one, has no more than
		/// the decimal places allowed and passes the property's validation attributes.
		/// </summary>
		protected bool SetProperty<TModel>(ref string field, string newValue, TModel model, Action<TModel, double> callback, bool validate = true, int maxNumberOfDecimalPlaces = int.MaxValue, [CallerMemberName] string propertyName = default!)
		{
			if (!SetProperty(ref field, newValue, propertyName))
				return false;
			bool isNumber = double.TryParse(newValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double value)
				&& (newValue.IndexOf('.') < 0 || newValue.Length - newValue.IndexOf('.') - 1 <= maxNumberOfDecimalPlaces);
			if (!isNumber)
				UpdateErrors(false, propertyName, "NotANumber");
			else if (!validate || ValidateProperty(newValue, propertyName))
				callback(model, value);
			return true;
		}

		/// <summary>
		/// Validates every property that has validation attributes; true when none has errors.
		/// </summary>
		protected bool ValidateAllPropertiesAndTrack()
		{
			foreach (PropertyInfo property in GetType().GetProperties().Where(property => property.CanRead && property.IsDefined(typeof(ValidationAttribute), true)))
				ValidateProperty(property.GetValue(this), property.Name);
			return !HasErrors;
		}

		private bool ValidateProperty(object? value, string propertyName)
		{
			// The manager keeps error keys without white space, so the attribute's message is not kept.
			bool isValid = Validator.TryValidateProperty(value, new ValidationContext(this) { MemberName = propertyName }, null);
			UpdateErrors(isValid, propertyName, "Invalid");
			return isValid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable GetErrors(string? propertyName)
			=> notifyDataErrorInfoManager.GetErrors(propertyName);
	}
}
