using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace OBDFusion.Views;

/// <summary>
/// Playback controls
/// </summary>
public partial class PlaybackButtonsView : ContentView
{
    public static readonly BindableProperty IsStepVisibleProperty = BindableProperty.Create(nameof(IsStepVisible), typeof(bool), typeof(PlaybackButtonsView), true, propertyChanged: OnIsStepVisibleChanged);

    public static readonly BindableProperty RewindCommandProperty = BindableProperty.Create(nameof(RewindCommand), typeof(ICommand), typeof(PlaybackButtonsView), propertyChanged: OnRewindCommandChanged);

    public static readonly BindableProperty StepBackCommandProperty = BindableProperty.Create(nameof(StepBackCommand), typeof(ICommand), typeof(PlaybackButtonsView), propertyChanged: OnStepBackCommandChanged);

    public static readonly BindableProperty StopCommandProperty = BindableProperty.Create(nameof(StopCommand), typeof(ICommand), typeof(PlaybackButtonsView), propertyChanged: OnStopCommandChanged);

    public static readonly BindableProperty PlayCommandProperty = BindableProperty.Create(nameof(PlayCommand), typeof(ICommand), typeof(PlaybackButtonsView), propertyChanged: OnPlayCommandChanged);

    public static readonly BindableProperty PauseCommandProperty = BindableProperty.Create(nameof(PauseCommand), typeof(ICommand), typeof(PlaybackButtonsView), propertyChanged: OnPauseCommandChanged);

    public static readonly BindableProperty StepForwardCommandProperty = BindableProperty.Create(nameof(StepForwardCommand), typeof(ICommand), typeof(PlaybackButtonsView), propertyChanged: OnStepForwardCommandChanged);

    public static readonly BindableProperty FastForwardCommandProperty = BindableProperty.Create(nameof(FastForwardCommand), typeof(ICommand), typeof(PlaybackButtonsView), propertyChanged: OnFastForwardCommandChanged);

    /// <summary>
    /// Constructor
    /// </summary>
    public PlaybackButtonsView()
    {
        // The commands and step visibility are pushed onto the named buttons by the properties
        // below.
        InitializeComponent();
    }

    /// <summary>
    /// Are the step buttons visible?
    /// </summary>
    public bool IsStepVisible
    {
        // Both step buttons are always shown or hidden together.
        get => stepBackButton.IsVisible;
        set
        {
            stepBackButton.IsVisible = value;
            stepForwardButton.IsVisible = value;
        }
    }

    /// <summary>
    /// Called when the IsStepVisible property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnIsStepVisibleChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // A null or non-bool value leaves visibility unchanged.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is bool isStepVisible)
        {
            playbackButtonsView.stepBackButton.IsVisible = isStepVisible;
            playbackButtonsView.stepForwardButton.IsVisible = isStepVisible;
        }
    }

    /// <summary>
    /// Rewind command
    /// </summary>
    public ICommand? RewindCommand
    {
        // This property is write-only and forwards the command straight to the button.
        get => rewindButton.Command;
        set => rewindButton.Command = value;
    }

    /// <summary>
    /// Called when the RewindCommand property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnRewindCommandChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // Because null fails the ICommand test, unbinding does not clear the button's command.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is ICommand rewindCommand)
        {
            playbackButtonsView.RewindCommand = rewindCommand;
        }
    }

    /// <summary>
    /// Step back command
    /// </summary>
    public ICommand? StepBackCommand
    {
        // This command forwards to the step-back button, which also follows IsStepVisible.
        get => stepBackButton.Command;
        set => stepBackButton.Command = value;
    }

    /// <summary>
    /// Called when the StepBackCommand property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnStepBackCommandChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // A null value is ignored, so the previous command stays on the button.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is ICommand stepBackCommand)
        {
            playbackButtonsView.StepBackCommand = stepBackCommand;
        }
    }
        
    /// <summary>
    /// Stop command
    /// </summary>
    public ICommand? StopCommand
    {
        // Write-only; sets the stop button's command directly.
        get => stopButton.Command;
        set => stopButton.Command = value;
    }

    /// <summary>
    /// Called when the StopCommand property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnStopCommandChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // Null is ignored; the previous command stays on the button.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is ICommand stopCommand)
        {
            playbackButtonsView.StopCommand = stopCommand;
        }
    }

    /// <summary>
    /// Play command
    /// </summary>
    public ICommand? PlayCommand
    {
        // Write-only; sets the play button's command directly.
        get => playButton.Command;
        set => playButton.Command = value;
    }

    /// <summary>
    /// Called when the PlayCommand property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnPlayCommandChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // Null is ignored; the previous command stays on the button.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is ICommand playCommand)
        {
            playbackButtonsView.PlayCommand = playCommand;
        }
    }

    /// <summary>
    /// Pause command
    /// </summary>
    public ICommand? PauseCommand
    {
        // Write-only; sets the pause button's command directly.
        get => pauseButton.Command;
        set => pauseButton.Command = value;
    }

    /// <summary>
    /// Called when the PauseCommand property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnPauseCommandChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // Null is ignored; the previous command stays on the button.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is ICommand pauseCommand)
        {
            playbackButtonsView.PauseCommand = pauseCommand;
        }
    }

    /// <summary>
    /// Step forward command
    /// </summary>
    public ICommand? StepForwardCommand
    {
        // This command forwards to the step-forward button, which also follows IsStepVisible.
        get => stepForwardButton.Command;
        set => stepForwardButton.Command = value;
    }

    /// <summary>
    /// Called when the StepForwardCommand property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnStepForwardCommandChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // Null is ignored; the previous command stays on the button.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is ICommand stepForwardCommand)
        {
            playbackButtonsView.StepForwardCommand = stepForwardCommand;
        }
    }

    /// <summary>
    /// Fast forward command
    /// </summary>
    public ICommand? FastForwardCommand
    {
        // Write-only; sets the fast-forward button's command directly.
        get => fastForwardButton.Command;
        set => fastForwardButton.Command = value;
    }

    /// <summary>
    /// Called when the FastForward property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnFastForwardCommandChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // Null is ignored; the previous command stays on the button.
        if (bindable is PlaybackButtonsView playbackButtonsView &&
            newValue is ICommand fastForwardCommand)
        {
            playbackButtonsView.FastForwardCommand = fastForwardCommand;
        }
    }
}
