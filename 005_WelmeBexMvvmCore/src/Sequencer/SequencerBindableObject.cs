using System.Windows.Input;

namespace WelmeBex.Mvvm.Core.Sequencer;

/// <summary>
/// What a row of a step in a sequence of steps binds to besides its own values: the command its
/// selection runs, which its page sets.
/// </summary>
public record SequencerBindableObject(ICommand? SelectionCommand = null);
