/*
 * Changes the iOS phone flyout renderer by reading private fields of PhoneFlyoutPageRenderer
 * through reflection. After the base view loads, it stops the tap-to-dismiss recognizer from
 * cancelling touches and detaches it from the touch-interception view. It then listens for
 * IsPresented changes on the element. On each change it lays out the first child view at one and a
 * half times the parent width, and clears the private width factor once the flyout is closed. Any
 * field lookup that fails gives null, and the steps that need it are skipped.
 */
namespace OBDFusion.Workarounds;

using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using UIKit;

public class CustomPhoneFlyoutPageRendererPopOver : PhoneFlyoutPageRenderer
{
    [MethodImpl( MethodImplOptions.NoInlining )]
    public override void ViewDidLoad()
    {
        base.ViewDidLoad();
        const BindingFlags privateInstance = BindingFlags.NonPublic | BindingFlags.Instance;

        Type type = typeof( PhoneFlyoutPageRenderer );
        // The names must match the private fields. If a lookup finds nothing, the value stays null
        // and the steps below leave it out.
        FieldInfo touchInterceptionLayoutField = type.GetField( "_touchInterceptionLayout", privateInstance );
        UIView touchInterceptionLayout = touchInterceptionLayoutField?.GetValue( this ) as UIView;
        FieldInfo tapToDismissRecognizerField = type.GetField( "_tapToDismissRecognizer", privateInstance );
        UITapGestureRecognizer tapToDismissRecognizer = tapToDismissRecognizerField?.GetValue( this ) as UITapGestureRecognizer;

        if ( tapToDismissRecognizer is not null )
        {
            // Taps recognised by it no longer cancel the touches delivered to the views
            // underneath.
            tapToDismissRecognizer.CancelsTouchesInView = false;
        }

        if ( touchInterceptionLayout is not null && tapToDismissRecognizer is not null )
        {
            // Removal needs both values, but the recognizer keeps its changed setting even when it
            // cannot be removed.
            touchInterceptionLayout.RemoveGestureRecognizer( tapToDismissRecognizer );
        }

        if ( this.Element is not null )
        {
            // If Element is null at load, the renderer never reacts to IsPresented changes.
            this.Element.PropertyChanged += this.HandlePropertyChanged;
        }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    protected override void Dispose( bool disposing )
    {
        if ( this.Element is not null )
        {
            // This undoes the ViewDidLoad subscription, so the element stops referencing this
            // renderer.
            this.Element.PropertyChanged -= this.HandlePropertyChanged;
        }

        base.Dispose( disposing );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void HandlePropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
    {
        // Other property changes are ignored. Layout also needs at least one child view
        // controller.
        if ( e.PropertyName == FlyoutPage.IsPresentedProperty.PropertyName && this.ChildViewControllers.Length > 0 )
        {
            this.LayoutChildrenLocal( true );
        }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void LayoutChildrenLocal( bool animated )
    {
        // This value is captured before any animation, so the completion acts on the state at call
        // time.
        bool isPresented = this.Element is FlyoutPage flyoutPage && flyoutPage.IsPresented;
        const BindingFlags privateInstance = BindingFlags.NonPublic | BindingFlags.Instance;
        Type type = typeof( PhoneFlyoutPageRenderer );
        FieldInfo masterWidthPercentFactorField = type.GetField( "_masterWidthPercentFactor", privateInstance );
        var containerViewRectangle = new CGRect();
        UIView containerView = this.ChildViewControllers.FirstOrDefault()?.View;

        var x = this.ParentViewController.View.Bounds.X;
        var y = this.ParentViewController.View.Bounds.Y;
        // For example, parent bounds 390 wide give a frame 585 wide at the parent's bounds origin.
        var width = this.ParentViewController.View.Bounds.Width * 1.5;
        var height = this.ParentViewController.View.Bounds.Height;

        containerViewRectangle = new CGRect( x, y, width, height );

        void Layout()
        {
            if ( containerView is null )
            {
                return;
            }

            containerView.Frame = containerViewRectangle;

            // The view is made fully opaque on every layout.
            containerView.Layer.Opacity = ( float ) 1;
        }

        Action onCompletion = () =>
        {
            if ( !isPresented )
            {
                // This runs only when the flyout is closed, and it sets the private factor to null
                // after layout.
                masterWidthPercentFactorField?.SetValue( this, null );
            }
        };

        if ( animated )
        {
            void AnimateLayout() => Layout();

            // The animation lasts 0.25 seconds. The completion ignores the finished flag, so it
            // runs even if the animation was interrupted.
            UIView.AnimateNotify( 0.25, AnimateLayout, _ => onCompletion() );
        }
        else
        {
            // Without animation, the same layout and completion run at once, one after the other.
            Layout();
            onCompletion();
        }
    }
}
