using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.Maui.Controls;
using WelmeBex.Mvvm.ViewModels.Common;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Utilities.Collections;
using WelmeBex.Utilities.Messages;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.ViewModels.Common;

namespace OBDFusion.Pages.Dashboards;

public partial class DashboardPage : Pages.Common.LifecycleContentPage, Services.IRequestBarColor,
	Services.IRequestStatusBarColor,
	WelmeBex.AppCore.Interfaces.IToolbarManager
{
	#region Operator Overides

	protected override void OnAppearing()
	{
		// A layout pass is forced when the gauge view has no requested size or nothing has been
		// drawn yet.
		if ((gaugeView.HeightRequest == 0 && gaugeView.WidthRequest == 0) || Draw == null)
		{
			gaugeView.RequestLayout(true, false);
		}

		base.OnAppearing();
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();
	}

	#endregion


	#region IToolbarManager

	/// <summary>
	/// Carries a key so that items added through IToolbarManager can be found again in
	/// ToolbarItems.
	/// </summary>
	private class KeyedToolbarItem : ToolbarItem
	{
		internal string Key { get; init; } = string.Empty;
	}

	public void AddToolbarItem(string text, ICommand command, string key)
	{
		// Adding a key that is already present is ignored; the first text and command for that key
		// are kept.
		if (!_addedToolbarItems.ContainsKey(key))
		{
			var item = new KeyedToolbarItem { Text = text, Command = command, Key = key};
			ToolbarItems.Add(item);
			_addedToolbarItems.Add(key, item);
		}
	}

	public void RemoveToolbarItem(string key)
	{
		if (_addedToolbarItems.TryGetValue(key, out KeyedToolbarItem? value))
		{
			ToolbarItem? item = null;
			// ToolbarItems is searched by key rather than by removing the stored item directly;
			// the dictionary entry is dropped even when no matching item is found.
			foreach (ToolbarItem? i in ToolbarItems)
			{
				if ((i as KeyedToolbarItem)?.Key == key)
				{
					item = i;
					break;
				}
			}

			if (item != null)
			{
				ToolbarItems.Remove(item);
			}

			_addedToolbarItems.Remove(key);
		}
	}

	#endregion
}
