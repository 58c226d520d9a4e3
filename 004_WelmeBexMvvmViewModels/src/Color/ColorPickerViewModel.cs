/*
 * Holds a colour being edited as one Color value plus hex and per-channel text, and records
 * whether the dialog was accepted or cancelled. Each text setter stores the typed text and, when a
 * colour exists, builds a new Color from it. The Color setter then rewrites all five text fields
 * from that value, so after a colour change the texts match it. The OK and Cancel commands set
 * IsCanceled before raising CloseRequested, so a handler can read the outcome.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Core.Graphics;
using WelmeBex.Mvvm.Core.ViewModels;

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
	/// The hue the picker shows, 0 to 1.
	/// </summary>
	public float Hue
	{
		get; private set;
	}

	/// <summary>
	/// Setting the hue of a colour tells the picker to show it.
	/// </summary>
	public float ColorHue
	{
		get => Hue;
		set
		{
			Hue = value;
			// Hue has a private setter, so this is the public way to move it, and each set raises
			// ColorChanged even when the value is unchanged.
			ColorChanged?.Invoke(this, EventArgs.Empty);
		}
	}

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
			// Only this one change notification is raised; the five text fields are overwritten
			// without notifications of their own.
			OnPropertyChanged();
		}
	}

	/// <summary>
	/// The typed text is kept even when Color is null, and only reaches Color when a colour exists
	/// and the text names a colour; else the colour stays as it was.
	/// </summary>
	public string ColorHex
	{
		get => colorHex;
		set
		{
			colorHex = value;

			if(this.Color != null && ColorManager.Instance.TryGetColor(colorHex, out Color color))
			{
				this.Color = color;
			}
		}
	}

	public string ColorR
	{
		get => colorR;
		set
		{
			colorR = value;

			if(this.Color != null)
			{
				// Text that does not parse counts as 0, and the other channels come from the
				// current colour. For example, with A=255, R=10, G=20, B=30, typing "x" gives
				// Argb(255, 0, 20, 30), and the Color setter then replaces colorR with "0".
				this.Color = Color.Argb(Color.A, int.TryParse(colorR, out int r) ? r : 0, Color.G, Color.B);
			}
		}
	}

	public string ColorG
	{
		get => colorG;
		set
		{
			colorG = value;

			if(this.Color != null)
			{
				this.Color = Color.Argb(Color.A, Color.R, int.TryParse(colorG, out int g) ? g : 0, Color.B);
			}
		}
	}

	public string ColorB
	{
		get => colorB;
		set
		{
			colorB = value;

			if(this.Color != null)
			{
				this.Color = Color.Argb(Color.A, Color.R, Color.G, int.TryParse(colorB, out int b) ? b : 0);
			}
		}
	}

	public string ColorA
	{
		get => colorA;
		set
		{
			colorA = value;

			if(this.Color != null)
			{
				this.Color = Color.Argb(int.TryParse(colorA, out int a) ? a : 0, Color.R, Color.G, Color.B);
			}
		}
	}

	#endregion

	#region Events

	public event AsyncEventHandler CloseRequested;

	public event EventHandler ColorChanged;

	#endregion

	#region Commands

	[RelayCommand]
	private async Task OKAsync()
	{
		// The flag is set before the event is raised so handlers see the outcome; with no
		// subscriber nothing closes.
		this.IsCanceled = false;
		if (CloseRequested is not null) await CloseRequested.InvokeAsync(this);
		return;
	}

	[RelayCommand]
	private async Task CancelAsync()
	{
		this.IsCanceled = true;
		if (CloseRequested is not null) await CloseRequested.InvokeAsync(this);
		return;
	}

	#endregion
}
