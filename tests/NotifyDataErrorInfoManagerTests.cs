/*
 * Checks that the error manager keeps only the latest message for a property and raises
 * ErrorsChanged on every update, including the one that clears it.
 */
using WelmeBex.Mvvm.Core;
using Xunit;

namespace WelmeBex.Tests;

public class NotifyDataErrorInfoManagerTests
{
    [Fact]
    public void KeepsOneMessagePerPropertyAndNotifiesEachChange()
    {
        var manager = new NotifyDataErrorInfoManager();
        var raised = new List<string?>();
        manager.ErrorsChanged += (_, e) => raised.Add(e.PropertyName);

        manager.UpdateErrors(false, "Name", "Required");
        manager.UpdateErrors(false, "Name", "TooLong");
        Assert.Equal(new object[] { "TooLong" }, manager.GetErrors("Name").Cast<object>());
        Assert.Equal(new[] { "Name", "Name" }, raised);

        // Passing true clears the property's message and still raises ErrorsChanged, so the list
        // grows to three entries.
        manager.UpdateErrors(true, "Name");
        Assert.False(manager.HasErrors);
        Assert.Equal(new[] { "Name", "Name", "Name" }, raised);
        // AddError is expected to throw ArgumentException for this message, even with no error
        // left on the property.
        Assert.Throws<ArgumentException>(() => manager.AddError("Name", "two words"));
    }
}
