/*
 * Decides validity from the bound IsTextValid flag instead of checking the text. ValidateAsync
 * ignores the view, the text and the token and reports the flag's current value. Each time the
 * flag changes, ToggleMessage is called, so the message follows the bound value rather than
 * waiting for the text to change.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace OBDFusion.Behaviors
{
    public partial class TextBindingValidationBehavior : TextValidationBehavior
    {
        #region BindableProperties
        public static readonly BindableProperty IsTextValidProperty = BindableProperty.Create(nameof(IsTextValid), typeof(bool), typeof(TextBindingValidationBehavior), default(bool), propertyChanged: OnIsTextValidPropertyChanged);
        #endregion
        #region Public Properties
        public bool IsTextValid
        {
            set { SetValue(IsTextValidProperty, value); }
        }
        #endregion
        #region BindableProperty Changed Handlers

        /// <summary>
        /// Static callback required by BindableProperty. It forwards to the instance, and the type
        /// test makes it a no-op for any other bindable.
        /// </summary>
        static void OnIsTextValidPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TextBindingValidationBehavior control)
            {
                control.OnIsTextValidPropertyChanged();
            }
        }
        void OnIsTextValidPropertyChanged()
        {
           ToggleMessage();
        }
        #endregion
        #region Overridden Methods.
        /// <summary>
        /// The result is already known, so it is wrapped in a completed ValueTask and never awaits
        /// real work or observes cancellation.
        /// </summary>
        protected override async ValueTask<bool> ValidateAsync(View? view, string? text, CancellationToken token)
        {
            return await ValueTask.FromResult((bool)GetValue(IsTextValidProperty));
        }
        #endregion
    }
}
