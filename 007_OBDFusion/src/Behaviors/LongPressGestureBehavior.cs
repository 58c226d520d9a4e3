/*
 * Runs a bound command when the element receives a long press, passing the bound parameter, unless
 * IsEnabled is false at that moment. Attaching subscribes to the element's SizeChanged event and
 * to the device's OrientationChanged event, then installs the recognizer. Either event rebuilds
 * the recognizer, and detaching reverses all three steps. Each build first clears every recognizer
 * on the element, including any that other code added, so the element ends with just this
 * behavior's one.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace OBDFusion.Behaviors
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    [System.Runtime.Versioning.SupportedOSPlatform("android21.0")]
    [System.Runtime.Versioning.SupportedOSPlatform("maccatalyst10.0")]
    [System.Runtime.Versioning.SupportedOSPlatform("ios10.0")]
    public class LongPressGestureBehavior : BaseBehavior<VisualElement>
    {
        #region BindableProperties
        /// <summary>
        /// Command has no default, so until one is bound a long press does nothing. IsEnabled below
        /// defaults to true, so presses are acted on unless it is explicitly turned off.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(LongPressGestureBehavior), default);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(LongPressGestureBehavior), default);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(LongPressGestureBehavior), true, propertyChanged: IsEnabledPropertyChanged);
        #endregion
        #region Public Properties
        /// <summary>
        /// These properties only have setters. The behavior reads the values back through GetValue
        /// when a press happens, so a binding updated after attach is used on the next press.
        /// </summary>
        public ICommand Command
        {
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter
        {
            set { SetValue(CommandParameterProperty, value); }
        }
        public bool IsEnabled
        {
            set { SetValue(IsEnabledProperty, value); }
        }
        #endregion
        #region BindableProperty Changed Handlers.
        
        /// <summary>
        /// This only asks the element to remeasure. OnLongPress reads IsEnabled at press time.
        /// </summary>
        static void IsEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = ((LongPressGestureBehavior)bindable)?.AssociatedObject;
            control?.InvalidateMeasurement();
        }
        #endregion
        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            // Size and orientation changes both rebuild the recognizer through OnElementChanged.
            // Both subscriptions are matched by removals in OnDetachingFrom, which keeps a
            // detached behavior from reacting to later device events.
            bindable.SizeChanged += OnElementChanged;
            WelmeBex.Maui.DeviceInfo.OrientationChanged += OnElementChanged;
            AddGesture(bindable);
        }
        protected override void OnDetachingFrom(VisualElement bindable)
        {
            bindable.SizeChanged -= OnElementChanged;
            WelmeBex.Maui.DeviceInfo.OrientationChanged -= OnElementChanged;
            RemoveGesture();
            base.OnDetachingFrom(bindable);
        }
        #region Methods.
        /// <summary>
        /// Clears the element's whole GestureRecognizers collection, not only the recognizer this
        /// behavior added. With no element attached, or an empty collection, it does nothing.
        /// </summary>
        void RemoveGesture()
        {
            var gestureRecognizers = AssociatedObject?.GestureRecognizers;
            if (gestureRecognizers?.Count > 0)
            {
                var count = gestureRecognizers.Count;
                // Walks from the last index down so each removal only shifts entries already
                // visited: with three recognizers it removes index 2, then 1, then 0.
                for (int c = count - 1; c >= 0; c--)
                {
                    var gesture = gestureRecognizers[c];
                    gestureRecognizers.Remove(gesture);
                }
            }
        }
        void OnElementChanged(object sender, EventArgs e)
        {
            if (AssociatedObject != null)
                AddGesture(AssociatedObject);
        }
        /// <summary>
        /// Called on attach and on every size or orientation change. Removing first keeps the count
        /// at one, so a single press never runs the command twice.
        /// </summary>
        void AddGesture(VisualElement bindable)
        {
            RemoveGesture();
            var gesture = new LongPressGestureRecognizer { NumberOfTapsRequired = 1, MinimumPressDuration = 1 };
            // The handler captures no values here, so Command, CommandParameter and IsEnabled are
            // read only when the press occurs.
            gesture.LongPressed += (s, e) => OnLongPress();
            bindable.GestureRecognizers.Add(gesture);
        }
        void OnLongPress()
        {
            // A disabled behavior ignores the press. An enabled one with no command also returns
            // quietly because of the null-conditional call.
            if (!(bool)GetValue(IsEnabledProperty))
                return;
            ((ICommand)GetValue(CommandProperty))?.Execute(GetValue(CommandParameterProperty));
        }
        #endregion
    }
}
