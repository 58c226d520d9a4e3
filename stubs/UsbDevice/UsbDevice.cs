// Stands in for the USB device that the app's settings export and import reach through a web
// service at WebServices.DefaultAddress (http://localhost:8080/; no such device here): a small
// HTTP server whose storage is a folder of this machine. A path is a file or folder under that
// folder: GET of a folder ("/" at its end) gives its file names, one a line (none for a folder not
// there yet), GET of a file its bytes, PUT writes a file, DELETE deletes one.
// Run it with the folder and, if not 8080, the port:  dotnet UsbDevice.dll <folder> [port]
using System.Net;

string root = Path.GetFullPath(args[0]);
var listener = new HttpListener();
listener.Prefixes.Add($"http://localhost:{(args.Length > 1 ? args[1] : "8080")}/");
listener.Start();
Console.WriteLine($"USB device {root} at {listener.Prefixes.Single()}");

while (true)
{
    var context = await listener.GetContextAsync();
    var response = context.Response;
    string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(context.Request.Url!.AbsolutePath).TrimStart('/')));
    if (!path.StartsWith(root, StringComparison.Ordinal))
        response.StatusCode = (int)HttpStatusCode.Forbidden;
    else if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath.EndsWith('/'))
        await write(response, string.Join("\n", Directory.Exists(path) ? Directory.GetFiles(path).Select(Path.GetFileName) : []));
    else if (context.Request.HttpMethod == "GET" && File.Exists(path))
        await write(response, File.ReadAllBytes(path));
    else if (context.Request.HttpMethod == "PUT")
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        await using (var file = File.Create(path))
            await context.Request.InputStream.CopyToAsync(file);
        Console.WriteLine($"written {path}");
    }
    else if (context.Request.HttpMethod == "DELETE" && File.Exists(path))
        File.Delete(path);
    else
        response.StatusCode = (int)HttpStatusCode.NotFound;
    response.Close();
}

static Task write(HttpListenerResponse response, object content)
{
    byte[] bytes = content as byte[] ?? System.Text.Encoding.UTF8.GetBytes((string)content);
    return response.OutputStream.WriteAsync(bytes).AsTask();
}
