using Microsoft.Maui.Controls;

namespace OBDFusion.Views;

/// <summary>
/// A custom Image control that allows it to rotate while promote busy
/// </summary>
public class RotatingImage : Image
{
    /// <summary>
    /// Is the image rotating?
    /// </summary>
    public bool IsRotating
    {
        // The old value is passed as the opposite of the new one, so every assignment restarts or
        // aborts the animation, even if the value did not change.
        set => OnIsRotatingChanged(this, !value, value);
    }

    /// <summary>
    /// Called when the IsRotating property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static async void OnIsRotatingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // The work is marshalled to the UI thread because animations must start there. As this is
        // async void, any exception inside escapes to the dispatcher.
        await bindable.Dispatcher.DispatchAsync(() => 
        {
            // Throws if the method is attached to anything other than a RotatingImage.
            var rotating = bindable as RotatingImage ?? throw new InvalidCastException($"Expected {nameof(RotatingImage)}");

            // A non-bool value throws when cast here.
            var isRotating = (bool) newValue;
            if (isRotating)
            {
                // The variable is declared before the lambda so the callback can commit the same
                // animation again.
                Animation? angleAnimation = null;
                // The flag stops the callback from committing again on every frame once the angle
                // has passed 360.
                var animationBegins = false;

                // Set up the angle animation
                angleAnimation = new Animation(angle =>
                {
                    // Update the rotation
                    rotating.Rotation = angle;

                    // Have we spin around for the first time?
                    if (angle >= 360 && !animationBegins)
                    {
                        // Set the animation started flag
                        animationBegins = true;

                        // Halt execution
                        angleAnimation?.Commit(rotating, "RotateAnimation", 1, uint.MaxValue, Easing.Linear,
                            (_, _) => animationBegins = false, () => {
                                // The repeat condition reads a value captured when the animation
                                // began; it is never refreshed.
                                return isRotating;
                            });
                    }
                    else if (angle >= 359)
                    {
                        // Reset the angle
                        rotating.Rotation = 0.0;
                    }
                }, 0.0, 360);

                // Set the animation
                angleAnimation.Commit(rotating, "RotateAnimation", 16, 5000, Easing.Linear);
            }
            else
            {
                // Cancel the animation
                rotating.AbortAnimation("RotateAnimation");
            }
        });
    }
}
