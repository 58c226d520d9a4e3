using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Services;
using WelmeBex.Core.Extensions;
using WelmeBex.Core.Graphics;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Logs;

namespace WelmeBex.Mvvm.ViewModels.Color;

using Color = WelmeBex.Core.Graphics.Color;

public partial class ColorSelectorViewModel : ObservableViewModel
{
	#region Private Constants

	private readonly IDialogService dialogService;

	#endregion

	#region Private Fields

	private bool isChangingColorInternal;
	private bool isChangingColorHex;
	private readonly string colorText;
	private string colorHex;


	#endregion

	#region Constructors

	/// <summary>
	/// initialColor must be non-null, because the Color setter reads its Hex.
	/// </summary>
	public ColorSelectorViewModel(string name, Color initialColor, IDialogService dialogService)
	{
		this.Name = name;
		this.dialogService = dialogService;
		this.Color = initialColor;
	}

	#endregion

	#region Public Properties

	public string Name { get; }

	/// <summary>
	/// Write-only. Unlike the picker, the text is dropped entirely when Color is null.
	/// </summary>
	public string ColorHex
	{
		set
		{
			if(this.Color != null)
			{
				colorHex = value;
				this.Color.Hex = colorHex;
			}
		}
	}

	public Color Color
	{
		get;
		set
		{
			field = value;
			colorHex = value.Hex;
		}
	}

	#endregion

	#region Events

	public event EventHandler ColorChanged;

	#endregion

	#region Commands

	/// <summary>
	/// Opens the picker with the current colour. A dialog result of another type, null, or a cancel
	/// leaves Color unchanged.
	/// </summary>
	[RelayCommand]
	private async Task SelectColorAsync()
	{
		var colorPickerViewModel = (await this.dialogService.ShowColorPickerAsync(this.Color)) as ColorPickerViewModel;
		if(colorPickerViewModel == null || colorPickerViewModel.IsCanceled)
		{
			return;
		}

		// Goes through the setter, so the cached hex follows the picked colour.
		this.Color = colorPickerViewModel.Color;
	}

	#endregion
}
