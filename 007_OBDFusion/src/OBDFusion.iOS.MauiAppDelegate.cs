using Foundation;
using ObjCRuntime;
using UIKit;
using CoreGraphics;
using SystemConfiguration;
using NetworkExtension;
using CoreLocation;
using CoreBluetooth;
namespace OBDFusion {
	/// <summary>
	/// App delegate that bootstraps the UI and registers the handlers for events
	/// concerning the state of the app.
	/// </summary>
	[global::Foundation.Register ("AppDelegate")]
	public sealed partial class AppDelegate : global::Microsoft.Maui.MauiUIApplicationDelegate {
		/// <summary>
		/// Overridden with an empty body, so nothing extra runs when iOS terminates the app.
		/// </summary>
		public sealed override void WillTerminate (global::UIKit.UIApplication application)
		{
		}
	}
}
