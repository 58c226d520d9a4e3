/*
 * Exported Android receiver for the USB permission result. Its action string is built from the
 * app's package name, and it records whether permission was granted and holds a task that is
 * completed when the answer arrives.
 */
using System.Threading.Tasks;
using Android.Content;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Code;
using Android.Hardware.Usb;
using System.Runtime.CompilerServices;
using System.Reflection;
using Android;

namespace WelmeBex.OBD2.Communications.Drivers.USB
{
    [BroadcastReceiver(Exported = true)]
    [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "SpecialNamespace=\"n\", SpecialName=\"usbpbr\"")]
    partial class UsbPermissionBroadcastReceiver 
        : BroadcastReceiver
    {
        static readonly string UsbPermissionAction = OBD2Application.Context.PackageName + ".USBPERMISSION";
        TaskCompletionSource permissionTaskCompletionSource;
        bool permissionGranted;
    }
}
