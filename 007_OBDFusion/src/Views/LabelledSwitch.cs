/*
 * Reports user toggles through a command rather than writing its bound Value. A change to Value
 * moves the switch through the property's callback. The Toggled handler runs ValueCommand only
 * when the switch no longer matches Value, so a change pushed from the binding doesn't run the
 * command again.
 */
using System.Windows.Input;

namespace OBDFusion.Views;

/// <summary>
/// A label and a switch; turning the switch runs ValueCommand with CommandParameter.
/// </summary>
public class LabelledSwitch : ContentView
{
    public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(bool), typeof(LabelledSwitch),
        propertyChanged: (bindable, oldValue, newValue) => ((LabelledSwitch)bindable).valueSwitch.IsToggled = (bool)newValue);
    public static readonly BindableProperty ValueCommandProperty = BindableProperty.Create(nameof(ValueCommand), typeof(ICommand), typeof(LabelledSwitch));
    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(LabelledSwitch));

    private readonly Label label = new();
    private readonly Switch valueSwitch = new();

    public LabelledSwitch()
    {
        valueSwitch.Toggled += (sender, e) =>
        {
            // When Value moved the switch, e.Value equals Value and nothing runs. A user toggle
            // differs from Value and runs the command, which leaves Value for the command's owner
            // to set.
            if (e.Value != Value)
                ValueCommand?.Execute(CommandParameter);
        };
        Content = new HorizontalStackLayout { Children = { label, valueSwitch } };
    }

    public string Label { get => label.Text; set => label.Text = value; }
    public int Identifier { get; set; }
    public bool Value { get => (bool)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
    public ICommand? ValueCommand { get => (ICommand?)GetValue(ValueCommandProperty); set => SetValue(ValueCommandProperty, value); }
    public object? CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
}
