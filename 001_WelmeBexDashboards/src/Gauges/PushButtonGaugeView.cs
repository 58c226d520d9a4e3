/*
 * A round gauge that works as a button: it shows either its text in the LED font or a drawn,
 * shaded button, and a tap runs the configured action through an IPushButtonGaugeResponder. The
 * isButtonPressed flag chooses the colours, and setButtonPressedState stores it and, in the Normal
 * and IgnorePress modes, redraws. A tap starts the action before it changes the pressed state, and
 * the responder is given clearPressedState to call back. Unless the responder logs GPS only, a tap
 * also shows a wait dialog and polls until logging stops or the dialog's text changes.
 * Configuration changes and frame size changes only request a redraw.
 */
using WelmeBex.Core;
using WelmeBex.Core.Constants;
using WelmeBex.Core.Diagnostics;
using WelmeBex.Core.Graphics;
using WelmeBex.Maui.Graphics;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Colors;
using WelmeBex.Resources;
using WelmeBex.Core.Logging;
using WelmeBex.Dashboards.Gauges.Extensions;
using WelmeBex.Utilities.Settings.Dashboards;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Constants = WelmeBex.Core.Constants.Constants;
using Convert = WelmeBex.Maui.Graphics.Convert;

#pragma warning disable CA1859 // Change return type to WelmeBex.Core.Graphics.Brush for improved performance, API will change.

namespace WelmeBex.Dashboards.Gauges
{
  public class PushButtonGaugeView : CircleGaugeView
  {
    #region Enums

    /// <summary>
    /// Normal toggles and redraws on each tap. IgnorePress runs the action, clears the state and
    /// skips the shaded face. IgnoreAction does not toggle on a tap, and a change of state requests
    /// no redraw.
    /// </summary>
    public enum PushButtonMode
    {
      Normal,
      IgnorePress,
      IgnoreAction
    }

    #endregion

    #region Fields

    private readonly IPushButtonGaugeResponder pushButtonResponder;
    private readonly PushButtonMode pushButtonMode;
    private bool isButtonPressed;
    private readonly PushButtonGaugeConfiguration configuration;
    private string buttonTextOverride;
    #endregion

    #region Construction

    /// <summary>
    /// Without a responder a tap changes nothing but the pressed state.
    /// </summary>
    public PushButtonGaugeView(PlatformContext context, PushButtonGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences,
      IMessageLogService messageLogService, IPushButtonGaugeResponder pushButtonResponder = null, PushButtonMode mode = PushButtonMode.Normal)
      : base(context, configuration, dashboardPreferences, messageLogService)
    {
      this.pushButtonResponder = pushButtonResponder;
      pushButtonMode = mode;
      this.configuration = configuration;
      Initialize(mode);
    }
    
    #endregion

    public PushButtonGaugeConfiguration Configuration => configuration;

    /// <summary>
    /// Falls back in order: the override, then Title1, then the action's enum name; with an empty
    /// Title1 and the ResetTrip action the button reads "ResetTrip".
    /// </summary>
    private string ButtonText
    {
      get
      {
        // If the button text is overridden, use the override text.
        if (!string.IsNullOrEmpty(buttonTextOverride))
        {
          return buttonTextOverride;
        }

        // If the button title is empty, use the name of the PushButtonAction enum.
        return !string.IsNullOrEmpty(configuration.Title1) ? configuration.Title1 : configuration.Action.ToString();
      }
    }
    #region Public overridden properties

    protected override GaugeFrameStyle FrameStyle
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// A button has no reading: the value is always zero and anything set is dropped, as is the
    /// filter pole below.
    /// </summary>
    public override double CurrentValue
    {
      get => 0.0;
      set
      {
      }
    }

    public override double FilterPole
    {
      set
      {
      }
    }

    #endregion

    #region Public overridden methods

    /// <summary>
    /// After the base has deflated, the view starts again from a new, empty background.
    /// </summary>
    public override void Deflate()
    {
      base.Deflate();
      circularBackground = new CircularBackground();
    }

    /// <summary>
    /// A button draws once it has a size and is shown, or is being edited.
    /// </summary>
    public override bool DoDrawingActivities() => Width > 0 && Height > 0 && (IsVisible || IsEditModeEnabled);

    /// <summary>
    /// Takes a changed configuration and draws afresh.
    /// </summary>
    public void Configure(PushButtonGaugeConfiguration configuration) => InvalidateSurface();

    /// <summary>
    /// Back to the default, not pressed, state.
    /// </summary>
    public void Reset() => setButtonPressedState(false);

    /// <summary>
    /// The button follows the size of the dashboard's frame.
    /// </summary>
    public void ParentFrameSizeChanged(object sender, EventArgs e) => InvalidateSurface();

    #endregion

    #region Private methods

    /// <summary>
    /// The action is started but not awaited, so the pressed state is cleared while the action may
    /// still be running. Without a responder nothing happens.
    /// </summary>
    private void startPushButtonAction()
    {
      if (pushButtonResponder != null)
      {
        _ = doPushButtonActionAsync();
        setButtonPressedState(false);
      }
    }

    /// <summary>
    /// In IgnoreAction mode the state is stored but no redraw is asked for, so the change shows
    /// only at the next draw requested elsewhere.
    /// </summary>
    private void setButtonPressedState(bool state)
    {
      isButtonPressed = state;

      switch (pushButtonMode)
      {
        case PushButtonMode.Normal:
        case PushButtonMode.IgnorePress:
        {
          InvalidateSurface();
          break;
        }
      }
    }

    private void configuration_ConfigurationChanged(object sender, EventArgs e)
    {
      InvalidateSurface();
    }

    /// <summary>
    /// Subscribes to configuration changes, requests the first draw and adds a tap recognizer so
    /// that taps reach TapGesture_Tapped.
    /// </summary>
    private void Initialize(PushButtonMode mode)
    {
      configuration.ConfigurationChanged += configuration_ConfigurationChanged;
      InvalidateSurface();

      var tapGesture = new TapGestureRecognizer();
      tapGesture.Tapped += TapGesture_Tapped;

      GestureRecognizers.Add(tapGesture);
    }

    [SuppressMessage("ReSharper", "VoidMethodIsAsyncWhichIsNotAwaited", Justification = "Need to know how to await _ args")]
    private async void TapGesture_Tapped(object e, TappedEventArgs _)
    {
      // While any dialog is open, including the wait dialog this handler opens, taps are ignored,
      // so a second tap during the wait starts nothing.
      if (!AppDialog.IsOpen)
      {
        // This branch does not check for a responder itself; startPushButtonAction does.
        if (pushButtonMode == PushButtonMode.IgnorePress)
        {
          startPushButtonAction();
        }
        else if (pushButtonResponder != null)
        {
          // Once the user initiates a push button action we will no longer maintain the push button state.
          // It takes the other pushButtons to keep this tap one un-tapped.
          var pushButtonAction = doPushButtonActionAsync();
          // We have to close the hamburger menu if it is still open
          GaugeController.CancelDropDownMenu();
          {
            // The toggle runs after the action has started, so it comes after any
            // clearPressedState call the responder makes before its first await.
            if (pushButtonMode != PushButtonMode.IgnoreAction)
            {
              setButtonPressedState(!isButtonPressed);
            }
          }

          // True only when logging is seen to stop during the poll. Only then is the dialog closed
          // here; otherwise it is left open.
          var dialogClosed = false;
          // The wait dialog and the poll are skipped when the responder logs GPS only.
          if (!pushButtonResponder.IsLoggingGpsOnly)
          {
            await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(() =>
            {
              AppDialog.Open("STOPPING RECORDING...PLEASE WAIT...");
            });

            // Must match the text opened above, since any other dialog text is read as the user
            // closing it.
            const string pleaseWait = "STOPPING RECORDING...PLEASE WAIT...";
            // Twenty polls 20 ms apart give about 400 ms of waiting at most before the handler
            // moves on.
            var milliSecondsToWait = 20;

            // Wait for the event log to complete
            for (var j = 0; j < 20; j++)
            {
              // Logging has stopped, so the dialog can be closed once the action finishes.
              if (!pushButtonResponder.IsLoggingActive)
              {
                dialogClosed = true;
                break;
              }

              // User is trying to close the dialog.
              if (AppDialog.Text != pleaseWait)
              {
                break;
              }

              await Task.Delay(TimeSpan.FromMilliseconds(milliSecondsToWait));
            }
          }

          // The action is awaited only after the poll, so the dialog closes no earlier than the
          // action's end.
          await pushButtonAction;
          if (dialogClosed)
          {
            await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(() =>
            {
              AppDialog.Close();
            });
          }
        }
      }
    }

    /// <summary>
    /// The responder starts the configured action, which clears the pressed state as it starts.
    /// </summary>
    private Task doPushButtonActionAsync() => configuration.Action switch
    {
      PushButtonAction.ResetTotalFuelEconomy => pushButtonResponder.ResetTotalFuelEconomyAsync(clearPressedState),
      PushButtonAction.StartOrStopLogging => pushButtonResponder.StartOrStopLoggingAsync(clearPressedState),
      PushButtonAction.CalibrateDeviceSensors => pushButtonResponder.CalibrateDeviceSensorsAsync(clearPressedState),
      PushButtonAction.ResetTrip => pushButtonResponder.ResetTripAsync(clearPressedState),
      _ => Task.CompletedTask,
    };

    /// <summary>
    /// Passed to the responder so that it can clear the pressed state itself.
    /// </summary>
    private void clearPressedState() => setButtonPressedState(false);

    /// <summary>
    /// A width and height pair, fixed at construction.
    /// </summary>
    private class StringSize
    {
      private readonly float width;
      private readonly float height;

      public StringSize(float width, float height)
      {
        this.width = width;
        this.height = height;
      }

      internal float Width => width;

      internal float Height => height;
    }

    #endregion

    #region Protected overridden methods

    /// <summary>
    /// Draws one of two faces: the button's text when the style is text and there is text to show,
    /// or else a drawn button made of rings, a shaded face and a centre mark.
    /// </summary>
    protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
    {
      var buttonStyle = configuration.Style;

      // A text style whose text is empty or whitespace falls through to the drawn button.
      if (buttonStyle.IsText && !string.IsNullOrWhiteSpace(ButtonText))
      {
        // RectF is a struct, so moving this copy to the origin leaves drawingRects untouched.
        var heightRect = drawingRects.Surface;
        heightRect.X = 0f;
        heightRect.Y = 0f;

        // OcColor.BestColor is given the background, the LED display text colour and the style's
        // text colour, which becomes the alternate text colour while the button is pressed.
        var bestPushButtonLabel = OcColor.BestColor(buttonStyle.BackgroundColor, ColorBlock.LEDDisplayText, isButtonPressed ? buttonStyle.AlternateTextColor : buttonStyle.TextColor);
        canvas.FontColor = Convert.ToColor(bestPushButtonLabel);
        // The font size is fitted so that the text fills the surface's rectangle.
        var heightFontSize = heightRect.FontSizeFor(ButtonText, DefaultFont, Constants.LedFontHeightToWidthMultiplier);
        var heightFont = new Microsoft.Maui.Graphics.Font(Constants.LedFontName, FontWeights.Bold);

        canvas.Font = heightFont;
        canvas.FontSize = (float)heightFontSize;
        canvas.DrawString(ButtonText, heightRect, HorizontalAlignment.Center, VerticalAlignment.Center);
      }
      else
      {
        OcColor innerBorderColor = buttonStyle.Frame.OuterBorderColor;
        OcColor outerBorderColor = buttonStyle.BackgroundColor;
        OcColor middleBorderColor = buttonStyle.Frame.InnerBorderColor;
        // Two shades of the first border colour, 65% of the way toward white and toward black,
        // give the light and dark parts of the button.
        var mediumLight = innerBorderColor.Blend(OcColor.White, 0.65f);
        var mediumDark = innerBorderColor.Blend(OcColor.Black, 0.65f);

        // Pressing swaps the shades. When pressed, the face is dark on a light backing, with the
        // highlight running from light to white. When not pressed, the face is light on a dark
        // backing, with the highlight running from white to light.
        var faceColor = isButtonPressed ? mediumDark : mediumLight;
        var highlightStartColor = isButtonPressed ? mediumLight : OcColor.White;
        var highlightEndColor = isButtonPressed ? OcColor.White : mediumLight;
        var buttonBackgroundColor = isButtonPressed ? mediumLight : mediumDark;

        var minDimension = Math.Min(drawingRects.FaceRect.Width, drawingRects.FaceRect.Height);
        // A square on the smaller side of the face, centred on its origin; only its height is used
        // below.
        var buttonFaceRect = new RectF(drawingRects.FaceOrigin.X - (minDimension / 2), drawingRects.FaceOrigin.Y - (minDimension / 2), minDimension, minDimension);

        // Three discs, 98%, 86% and 83% of the face size across, are drawn one over another. They
        // leave an outer band of the background colour, a band of the middle colour and a narrow
        // band of the two blended.
        canvas.FillColor = Convert.ToColor(outerBorderColor);
        canvas.FillCircle(drawingRects.FaceOrigin, PanelFrameWidth.FaceSize * 0.98f / 2);

        canvas.FillColor = Convert.ToColor(middleBorderColor);
        canvas.FillCircle(drawingRects.FaceOrigin, PanelFrameWidth.FaceSize * 0.86f / 2);

        canvas.FillColor = Convert.ToColor(middleBorderColor.Blend(outerBorderColor, 0.5f));
        canvas.FillCircle(drawingRects.FaceOrigin, PanelFrameWidth.FaceSize * 0.83f / 2);

        // IgnorePress buttons show no shaded face, only the rings and the centre mark.
        if (pushButtonMode != PushButtonMode.IgnorePress)
        {
          OutlineShader.NormalWithLightBorder(canvas, drawingRects.FaceOrigin, buttonFaceRect.Height, faceColor, outerBorderColor, mediumLight, highlightStartColor, highlightEndColor, true);
        }

        canvas.FillColor = Convert.ToColor(buttonBackgroundColor);
        // The centre mark is a square a quarter of the face width wide, with a corner radius equal
        // to its side; a face 200 wide gives a mark 50 by 50.
        var width = drawingRects.FaceRect.Width * 0.50f / 2;
        canvas.FillRoundedRectangle(new RectF(drawingRects.FaceOrigin.X - (width / 2), drawingRects.FaceOrigin.Y - (width / 2), width, width), width);
      }
    }

    #endregion
  }
}
