using System;
using CoreGraphics;
using UIKit;
using Microsoft.Maui.Controls;

namespace OBDFusion.Views;

/// <summary>
/// A scroll view that scrolls to a horizontal offset and reports when scrolling has ended
/// </summary>
public class PagingScrollView : ScrollView
{
    /// <summary>
    /// Called when the handler changes
    /// </summary>
    /// <param name="args">Args that describe the change</param>
    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        // The base handler runs first, then the native events are moved from the old scroll view
        // to the new one, so no handler stays attached twice.
        base.OnHandlerChanging(args);

        // Check if there is an old handler
        if (args.OldHandler?.PlatformView is UIScrollView oldScrollViewer)
        {
            // Detaching from the old native view stops stale callbacks from raising
            // ScrollingEnded.
            oldScrollViewer.DraggingEnded -= ScrollViewOnDraggingEnded;
            oldScrollViewer.DecelerationEnded -= ScrollViewOnDecelerationEnded;
            oldScrollViewer.ScrollAnimationEnded -= ScrollViewOnDecelerationEnded;
        }

        // Check if there is a new handler
        if (args.NewHandler?.PlatformView is UIScrollView newScrollViewer)
        {
            newScrollViewer.DraggingEnded += ScrollViewOnDraggingEnded;
            newScrollViewer.DecelerationEnded += ScrollViewOnDecelerationEnded;
            newScrollViewer.ScrollAnimationEnded += ScrollViewOnDecelerationEnded;
        }
    }

    /// <summary>
    /// Called when the handler has changed
    /// </summary>
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        // The native scroll setting is copied from IsEnabled only when the handler changes, not
        // when IsEnabled changes later.
        if (Handler?.PlatformView is UIScrollView scrollView)
        {
            // Scrolling is disabled whenever the view is disabled at the time the handler is
            // attached.
            scrollView.ScrollEnabled = IsEnabled;
        }
    }

    /// <summary>
    /// Scroll to the desired x location
    /// </summary>
    /// <param name="x">Scroll to x location</param>
    /// <param name="animated">True to animate</param>
    internal void ScrollToX(double x, bool animated)
    {
        // Note: for immediate scroll, need to raise ScrollingEnded event when it is scrolled because
        // Scrolled event will not be raised.
        if (Handler?.PlatformView is UIScrollView scrollView)
        {
            // Scroll to the requested offset
            var offset = new CGPoint(x, 0);
            // The y offset is always 0, so this only scrolls horizontally.
            scrollView.SetContentOffset(offset, animated);
            // An immediate scroll raises no deceleration callback, so the end is reported here;
            // animated scrolls report it from the callbacks instead.
            if (animated == false)
            {
                ScrollingEnded?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Callback for when the scroll view has stopped dragging
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event args</param>
    private void ScrollViewOnDraggingEnded(object? sender, DraggingEventArgs e)
    {
        // Without deceleration the scroll view has already come to rest
        if (!e.Decelerate)
        {
            // When the drag decelerates, the end is reported later by DecelerationEnded, so it is
            // never raised twice for one gesture.
            ScrollingEnded?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Callback for when scrolling has completed
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event args</param>
    private void ScrollViewOnDecelerationEnded(object? sender, EventArgs e)
    {
        // Raised once the momentum after a drag stops, or a programmatic scroll animation ends.
        ScrollingEnded?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Event that is raised when the scroll view has finished scrolling
    /// </summary>
    internal event EventHandler? ScrollingEnded;
}
