using Microsoft.Maui.Controls;
using OBDFusion.Behaviors;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The app's shared views and behaviours (part 007).
/// </summary>
public class ViewsTests
{
    [Fact]
    public void TextBindingValidationBehaviorTakesTheBoundFlagAndNotTheText()
    {
        var behavior = new TextBindingValidationBehavior();
        var entry = new Entry { Text = "12" };
        entry.Behaviors.Add(behavior);
        Assert.False(behavior.IsValid);

        behavior.IsTextValid = true;
        Assert.True(behavior.IsValid);

        entry.Text = "";
        Assert.True(behavior.IsValid);

        behavior.IsTextValid = false;
        Assert.False(behavior.IsValid);
    }
}
