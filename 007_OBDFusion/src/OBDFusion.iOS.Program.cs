using System;
using System.Linq;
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
	/// The main entry point for the app.
	/// </summary>
	public sealed class Program {
		// This is the main entry point of the application.
		static void Main (string[] args)
		{
			// if you want to use a different Application Delegate class from "AppDelegate"
			// you can specify it here.
			global::UIKit.UIApplication.Main (args, null, typeof (global::OBDFusion.AppDelegate));
		}
	}
}
