/*
 * A segmented control. Each item from ItemsSource gets a radio button in one shared group and a
 * display view in the matching grid column. Checking a button unchecks the others and raises
 * SelectedSegmentChanged. Items already marked as selected are checked without the user-selection
 * event. SelectedCollectionKey and Select read and set the choice through the same radio buttons.
 */
using System.Collections;

namespace OBDFusion.Views;

public partial class SegmentedView : ContentView
{
	public SegmentedView()
	{
		InitializeComponent();

		// The binding context is the view itself, so its XAML binds to its own members.
		BindingContext = this;
	}

	public IEnumerable<ISegmentedViewItem> ItemsSource
	{
		set
		{
			// Starts at -1 and is raised after each button is added, so the first item lands in
			// column 0 and the second in column 1.
			int currentIndex = -1;
			foreach (var item in value)
			{
				var radioButton = new RadioButton
				{
					Value = item,
					GroupName = "segmentedOptions",
					Margin = 0,
					Padding = 0
				};

				radioButton.CheckedChanged += RadioButton_CheckedChanged;

				// The item is also stored in HorizontalScrollableSegmentedView's attached
				// RadioButtonValueProperty, next to Value.
				radioButton.SetValue(HorizontalScrollableSegmentedView.RadioButtonValueProperty, item);

				bottomSegmentRadioButtonsGrid.Children.Add(radioButton);
				currentIndex++;

				if (item.IsSelected)
				{
					// The handler is detached while the button is checked, so a preselected item
					// does not raise UserSelected. The Other event below is raised instead, with
					// no previous item.
					radioButton.CheckedChanged -= RadioButton_CheckedChanged;
					radioButton.IsChecked = true;
					radioButton.CheckedChanged += RadioButton_CheckedChanged;

					SelectedSegmentChanged?.Invoke(this, new SelectedSegmentChangedEventArgs(SelectedSegmentChangedEventArgs.ChangeType.Other, null, item));
				}

				var segmentView = new SegmentDisplayView(item);
				// Each display view sits in the same column index as its button's position in the
				// order of items.
				segmentView.SetValue(Grid.ColumnProperty, currentIndex);

				mainLayoutContainer.Children.Add(segmentView);
			}
        }
	}

    /// <summary>
    /// The key of the selected segment, or null.
    /// </summary>
    public string? SelectedCollectionKey =>
        (bottomSegmentRadioButtonsGrid.Children.OfType<RadioButton>().FirstOrDefault(radioButton => radioButton.IsChecked)?.Value as ISegmentedViewItem)?.CollectionKey;

    /// <summary>
    /// Selects the segment of an item, as its radio button does.
    /// </summary>
    internal void Select(ISegmentedViewItem item)
    {
        // Value is compared with == on object, which means by reference. Every other button is set
        // unchecked. Each check change runs RadioButton_CheckedChanged, so these events also
        // report ChangedByUser as true.
        foreach (var radioButton in bottomSegmentRadioButtonsGrid.Children.OfType<RadioButton>())
            radioButton.IsChecked = radioButton.Value == item;
    }

    #region SELECTED EVENT AND PROPERTY (THEY ARE DIFFERENT BECAUSE THIS EVENT ALSO HOLDS A PREVIOUS ITEM AND CHANGE TYPE)
    private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
	{
    }

    private void RadioButton_CheckedChanged(object? sender, CheckedChangedEventArgs e)
	{
		// Example: with A checked, the user checks B. This handler first sees B checked and
		// unchecks A. That re-enters the handler, which raises UnSelected for A, and then the
		// outer call raises UserSelected for B.
		if (e.Value == true)
		{
			// Disable active radiobuttons as we switched to a new one.
            foreach (var child in bottomSegmentRadioButtonsGrid.Children)
            {
                if (child is RadioButton radioButton)
				{
					// Buttons are told apart by their item, so a button holding the same item as
					// the sender stays checked.
					if (radioButton.IsChecked == true && radioButton.Value != ((RadioButton)sender).Value)
						radioButton.IsChecked = false;
                }
            }

			// The previous item is always null here; listeners learn which item was left from the
			// UnSelected event.
			var eventArgs = new SelectedSegmentChangedEventArgs(SelectedSegmentChangedEventArgs.ChangeType.UserSelected, null, ((RadioButton)sender).Value as ISegmentedViewItem);

			eventArgs.ChangedByUser = true;
			SelectedSegmentChanged?.Invoke(this, eventArgs);
		}
		else
		{
			// The unchecked item is passed as the previous item, with no new item.
			var eventArgs = new SelectedSegmentChangedEventArgs(SelectedSegmentChangedEventArgs.ChangeType.UnSelected, ((RadioButton)sender).Value as ISegmentedViewItem, null);
			eventArgs.ChangedByUser = true;
			SelectedSegmentChanged?.Invoke(this, eventArgs);
		}
	}

	public event EventHandler<SelectedSegmentChangedEventArgs> SelectedSegmentChanged;
	#endregion
}
