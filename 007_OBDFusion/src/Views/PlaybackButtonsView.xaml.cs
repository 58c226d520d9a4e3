using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace OBDFusion.Views;

/// <summary>
/// Playback controls
/// </summary>
public partial class PlaybackButtonsView : ContentView
{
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
