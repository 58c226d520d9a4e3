using Xunit;
using System.Diagnostics;

namespace WelmeBex.Tests;

/// <summary>
/// The start, as README's start command runs it: the host builds the app, shows the splash, then
/// the launcher the startup navigation picks, and takes taps.
/// </summary>
public class StartTests
{
    internal static string RunHost(string input, string data = null)
    {
        var start = new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "WelmeBex.Host.dll"), "--data", data ?? DataFolderWithTheEmulatedAdapter()])
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        using var host = Process.Start(start)!;
        host.StandardInput.Write(input);
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        Assert.True(host.WaitForExit(60_000));
        return output + host.StandardError.ReadToEnd();
    }

    /// <summary>
    /// A data folder (the host's preferences) where the emulated adapter is chosen, so that the
    /// start goes to the launcher, not to the setup assistant.
    /// </summary>
    internal static string DataFolderWithTheEmulatedAdapter()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(data, "preferences.json"), $$$"""{"":{"InterfaceCommunicationType":"{{{(int)WelmeBex.OBD2.Communications.InterfaceCommunicationType.DemoMode}}}"}}""");
        return data;
    }

    [Fact]
    public void StartShowsTheSplashThenTheLauncherAndATapOpensAnEntryOrItsError()
    {
        string output = RunHost("tap Dashboards\ntap OK\ntap Nowhere\nquit\n");

        string[] pages = output.Split("== ", StringSplitOptions.RemoveEmptyEntries);
        Assert.StartsWith("MauiMainPage", pages[0]);
        Assert.StartsWith("MainPage", pages[1]);
        Assert.Contains("button: Dashboards", pages[1]);
        Assert.True(pages[2].StartsWith("DashboardPage") || pages[2].StartsWith("Alert") && pages[2].Contains("Dashboards"), pages[2]);
        Assert.Contains("No \"Nowhere\" to tap on this", output);
    }

    [Fact]
    public void AStartWithNoAdapterSetUpOpensTheFullSetupAssistant()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        RunHost("tap Settings\ntap Communications\ntap Wifi\nquit\n", data);

        string[] pages = RunHost("quit\n", data).Split("== ", StringSplitOptions.RemoveEmptyEntries);
        Assert.StartsWith("SetupAssistantAdapterSelectionPage", pages[1]);
    }
}
