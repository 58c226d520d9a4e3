// Stands in for the web server that the app downloads purchased features from (not to be had
// here): a small HTTP server on 127.0.0.1 that serves, from a folder holding
// <feature identifier>/<version>.zip, the feature versions and feature files at the paths and in
// the XML that the app's request types declare. Channels, app names and platforms are not told
// apart: every request sees the folder's features. Run it with the folder and a port; the app's
// WELMEBEX_WEB_SERVICES setting then points at http://127.0.0.1:<port>.
using System.Net;
using System.Net.Sockets;
using System.Xml;

namespace FeatureDownloadServer;

public sealed class FeatureDownloadServer : IDisposable
{
    private readonly string folder;
    private readonly HttpListener listener = new();

    public FeatureDownloadServer(string folder, int port = 0)
    {
        this.folder = folder;
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        BaseAddress = $"http://127.0.0.1:{port}";
        listener.Prefixes.Add(BaseAddress + "/");
        listener.Start();
        _ = serveAsync();
    }

    public string BaseAddress { get; }

    public static void Main(string[] args)
    {
        using var server = new FeatureDownloadServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
        Console.WriteLine(server.BaseAddress);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Dispose() => listener.Close();

    private async Task serveAsync()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
            {
                return;
            }
            try
            {
                answer(context.Request, context.Response);
            }
            catch (Exception e) when (e is XmlException or IOException)
            {
                context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
            }
            context.Response.Close();
        }
    }

    private void answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        string[] segments = request.Url!.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
        string path = string.Join('/', segments);
        if (request.HttpMethod == "GET" && path.StartsWith("mobileapps/Downloads/MultipleFeatureVersions/") && segments.Length == 7)
        {
            writeFeatureVersions(response);
        }
        else if (request.HttpMethod == "POST" && path == "mobileapps/functions/FeatureDownloadNew002.php")
        {
            // The feature request is answered with the feature file's address on the storage.
            var document = new XmlDocument();
            document.Load(request.InputStream);
            string featureIdentifier = document["AppleFeatureDownloadRequest"]?["FeatureIdentifier"]?.InnerText;
            redirectToFeatureFile(featureIdentifier, response);
        }
        else if (request.HttpMethod == "GET" && path.StartsWith("mobileapps/Downloads/SharedDatabaseFeature/") && segments.Length == 5)
        {
            redirectToFeatureFile(segments[3], response);
        }
        else if (request.HttpMethod == "GET" && segments.Length == 1 && path.StartsWith("download"))
        {
            redirectToFeatureFile(path["download".Length..], response);
        }
        else if (request.HttpMethod == "GET" && segments.Length == 3 && segments[0] == "storage"
                 && File.Exists(Path.Combine(folder, segments[1], segments[2])))
        {
            using FileStream file = File.OpenRead(Path.Combine(folder, segments[1], segments[2]));
            response.ContentType = "application/zip";
            response.ContentLength64 = file.Length;
            file.CopyTo(response.OutputStream);
        }
        else
        {
            response.StatusCode = (int)HttpStatusCode.NotFound;
        }
    }

    /// <summary>
    /// Each feature's latest version, the highest version among its files.
    /// </summary>
    private Dictionary<string, Version> latestVersions()
        => Directory.GetDirectories(folder)
                    .Select(directory => (Feature: Path.GetFileName(directory),
                                          Versions: Directory.GetFiles(directory, "*.zip")
                                                             .Select(file => Version.TryParse(Path.GetFileNameWithoutExtension(file), out Version version) ? version : null)
                                                             .Where(version => version != null)
                                                             .ToList()))
                    .Where(feature => feature.Versions.Count > 0)
                    .ToDictionary(feature => feature.Feature, feature => feature.Versions.Max()!);

    private void writeFeatureVersions(HttpListenerResponse response)
    {
        response.ContentType = "application/xml";
        using XmlWriter writer = XmlWriter.Create(response.OutputStream);
        writer.WriteStartElement("FeatureVersions");
        writer.WriteStartElement("Versions");
        foreach ((string feature, Version version) in latestVersions())
        {
            writer.WriteStartElement("FeatureVersion");
            writer.WriteElementString("FeatureIdentifier", feature);
            writer.WriteElementString("Version", version.ToString());
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
        writer.WriteEndElement();
    }

    private void redirectToFeatureFile(string featureIdentifier, HttpListenerResponse response)
    {
        if (featureIdentifier is null || !latestVersions().TryGetValue(featureIdentifier, out Version version))
        {
            response.StatusCode = (int)HttpStatusCode.NotFound;
            return;
        }
        response.Redirect($"{BaseAddress}/storage/{Uri.EscapeDataString(featureIdentifier)}/{version}.zip");
    }
}
