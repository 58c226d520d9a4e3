// Stands in for MAUI's platform host: builds the app through MauiProgram.CreateMauiApp(), creates
// its window as a platform does, raises the window's lifecycle events, then takes commands from
// standard input: print, tap TEXT, tap ROW | BUTTON, type [FIELD=]TEXT, drag TEXT to TEXT, back, quit (the window
// is then closed as on a desktop).
using Microsoft.Maui.Dispatching;
using WelmeBex.Host;

string dataDirectory = args.SkipWhile(a => a != "--data").Skip(1).FirstOrDefault()
    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WelmeBex");

var dispatcher = new HostDispatcher();
DispatcherProvider.SetCurrent(dispatcher);
PlatformServices.Install(dispatcher, dataDirectory);

var screen = await dispatcher.InvokeAsync(() => Task.FromResult(new Screen(dispatcher)));
await dispatcher.InvokeAsync(() => Task.FromResult(screen.Start()));
Console.WriteLine(await dispatcher.InvokeAsync(() => Task.FromResult(screen.Print())));
await dispatcher.InvokeAsync(() => Task.FromResult(screen.Activate()));
screen.WaitUntilQuiet();
Console.WriteLine(await dispatcher.InvokeAsync(() => Task.FromResult(screen.Print())));

while (Console.ReadLine() is { } line)
{
    line = line.Trim();
    if (line is "quit" or "exit")
        break;
    string reply = await dispatcher.InvokeAsync(() => Task.FromResult(screen.Run(line)));
    if (reply.Length > 0)
        Console.WriteLine(reply);
    screen.WaitUntilQuiet();
    Console.WriteLine(await dispatcher.InvokeAsync(() => Task.FromResult(screen.Print())));
}
await dispatcher.InvokeAsync(() => Task.FromResult(screen.Quit()));
screen.WaitUntilQuiet();
