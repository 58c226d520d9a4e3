/*
 * Answers platform and form-factor questions by comparing MAUI's DeviceInfo.Platform and
 * DeviceInfo.Idiom with known constants, reading them again on every call instead of caching them.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Devices;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// Simple implementation of <see cref="IDeviceInformationService"/>
/// </summary>
public sealed class DeviceInformationService : IDeviceInformationService
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public DeviceInformationService()
	{
	}

	/// <summary>
	/// Each platform flag is a plain equality check, so on any platform other than these three, all
	/// three flags are false.
	/// </summary>
	public bool IsAndroid
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => DeviceInfo.Platform == DevicePlatform.Android;
	}
	
	public bool IsiOS
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => DeviceInfo.Platform == DevicePlatform.iOS;
	}
	
	public bool IsWindows
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => DeviceInfo.Platform == DevicePlatform.WinUI;
	}
	
	/// <summary>
	/// The idiom flags work the same way, so for any other idiom none of the three is true.
	/// </summary>
	public bool IsTablet
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => DeviceInfo.Idiom == DeviceIdiom.Tablet;
	}
	
	public bool IsDesktop
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => DeviceInfo.Idiom == DeviceIdiom.Desktop;
	}
	
	public bool IsPhone
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => DeviceInfo.Idiom == DeviceIdiom.Phone;
	}

	/// <summary>
	/// Returns the raw values, so callers can handle cases that the boolean flags leave out.
	/// </summary>
	public DevicePlatform Platform => DeviceInfo.Platform;

	public DeviceIdiom DeviceType => DeviceInfo.Idiom;
}
