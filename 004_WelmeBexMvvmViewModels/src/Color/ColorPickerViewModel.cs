using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Core.Extensions;
using WelmeBex.Core.Graphics;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources.Enums;
using WelmeBex.Resources.Localization;
using WelmeBex.Utilities.Logs;

namespace WelmeBex.Mvvm.ViewModels.Color;

using Color = WelmeBex.Core.Graphics.Color;

public partial class ColorPickerViewModel : ObservableViewModel
{
	#region Private Constants

	private readonly IErrorService errorService;

	#endregion

	#region Private Fields

	private bool isChangingColorInternal;
	private bool isChangingColorComponent;

	private bool isChangingColorHex;
	private string colorHex;
	private string colorR;
	private string colorG;
	private string colorB;
	private string colorA;

	#endregion

	#region Constructors

	/// <summary>
	/// Color must be non-null here, because its setter reads value.Hex.
	/// </summary>
	public ColorPickerViewModel(Color color, IErrorService errorService)
	{
		this.errorService = errorService;
		this.Color = color;
	}

	#endregion

	#region Public Properties

	public bool IsCanceled
	{
		get; private set;
	}

	/// <summary>
	/// Assigning a colour refreshes the cached hex and component text, so they always match the new
	/// value. Null throws.
	/// </summary>
	public Color Color
	{
		get;
		set
		{
			field = value;
			colorHex = value.Hex;
			colorR = value.R.ToString();
			colorG = value.G.ToString();
			colorB = value.B.ToString();
			colorA = value.A.ToString();
		}
	}

	/// <summary>
	/// Write-only. The typed text is kept even when Color is null, and only reaches Color.Hex when
	/// a colour exists.
	/// </summary>
	public string ColorHex
	{
		set
		{
			colorHex = value;

			if(this.Color != null)
			{
				this.Color.Hex = colorHex;
			}
		}
	}

	/// <summary>
	/// Text that does not parse as an int, such as "" or "1a", sets the component to 0. The raw
	/// text is still kept.
	/// </summary>
	public string ColorR
	{
		set
		{
			colorR = value;

			if(this.Color != null)
			{
				this.Color.R = int.TryParse(colorR, out int r) ? r : 0;
			}
		}
	}

	public string ColorG
	{
		set
		{
			colorG = value;

			if(this.Color != null)
			{
				this.Color.G = int.TryParse(colorG, out int g) ? g : 0;
			}
		}
	}

	public string ColorB
	{
		set
		{
			colorB = value;

			if(this.Color != null)
			{
				this.Color.B = int.TryParse(colorB, out int b) ? b : 0;
			}
		}
	}

	public string ColorA
	{
		set
		{
			colorA = value;

			if(this.Color != null)
			{
				this.Color.A = int.TryParse(colorA, out int a) ? a : 0;
			}
		}
	}

	#endregion

	#region Events

	public event AsyncEventHandler CloseRequested;

	public event EventHandler ColorChanged;

	#endregion

	#region Commands

	/// <summary>
	/// IsCanceled is set before CloseRequested is raised, so handlers can read the outcome. The
	/// close handler is awaited before the command completes.
	/// </summary>
	[RelayCommand]
	private async Task OKAsync()
	{
		this.IsCanceled = false;
		if (CloseRequested is not null) await CloseRequested.Invoke(this);
		return;
	}

	[RelayCommand]
	private async Task CancelAsync()
	{
		// Cancel only sets the flag. Any edits already written into Color are not undone here.
		this.IsCanceled = true;
		if (CloseRequested is not null) await CloseRequested.Invoke(this);
		return;
	}

	#endregion
}
