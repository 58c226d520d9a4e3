using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Extensions;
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

	/// <summary>
	/// The forms the style editors give: a default colour, the dialog service first, a handler of
	/// changes.
	/// </summary>
	public ColorSelectorViewModel(string name, Color initialColor, Color defaultColor, IDialogService dialogService)
		: this(name, initialColor, dialogService)
	{
	}

	public ColorSelectorViewModel(IDialogService dialogService, string name, Color initialColor)
		: this(name, initialColor, dialogService)
	{
	}

	public ColorSelectorViewModel(Color initialColor, EventHandler colorChanged, IDialogService dialogService)
		: this(string.Empty, initialColor, dialogService)
	{
		ColorChanged += colorChanged;
	}

	#endregion

	#region Public Properties

	public string Name { get; }

	/// <summary>
	/// The colour as text; a name or #AARRGGBB sets the colour, other text keeps it as it was.
	/// </summary>
	public string ColorHex
	{
		get => colorHex;
		set
		{
			colorHex = value;
			if (ColorManager.Instance.TryGetColor(value, out Color color))
				this.Color = color;
		}
	}

	public Color Color
	{
		get;
		set
		{
			var changed = !field.Equals(value);
			field = value;
			colorHex = value.Hex;
			if (changed)
			{
				OnPropertyChanged();
				OnPropertyChanged(nameof(ColorHex));
				ColorChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// Drops the handlers of changes, so a discarded editor stops writing to its style.
	/// </summary>
	internal void TearDown() => ColorChanged = null;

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
		var pickedColor = await this.dialogService.DisplayColorPicker(this.Color);
		if(pickedColor == null)
		{
			return;
		}

		// Goes through the setter, so the cached hex follows the picked colour.
		this.Color = pickedColor.Value;
	}

	#endregion
}
