using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Core.Graphics;
using WelmeBex.Mvvm.Core.ViewModels;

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
	/// Unlike the picker, the text is dropped entirely when Color is null.
	/// </summary>
	public string ColorHex
	{
		get => colorHex;
		set
		{
			if(this.Color != null)
			{
				colorHex = value;
				this.Color = new Color(colorHex);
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
			OnPropertyChanged();
		}
	}

	#endregion

	#region Events

	public event EventHandler ColorChanged;

	#endregion

	#region Commands

	/// <summary>
	/// Opens the picker with the current colour. A cancel leaves Color unchanged.
	/// </summary>
	[RelayCommand]
	private async Task SelectColorAsync()
	{
		var color = await this.dialogService.DisplayColorPicker(this.Color);
		if(color == null)
		{
			return;
		}

		// Goes through the setter, so the cached hex follows the picked colour.
		this.Color = color.Value;
	}

	#endregion
}
