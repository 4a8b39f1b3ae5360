using System.Net;
using Android;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the portal stand-in in-process on a loopback port, points the proxy setting at it, and gives the stand-in
// device a fresh data folder: once for all tests.
public sealed class Portal : IDisposable
{
    public const string Site = "http://www.expo-portal.example";
    readonly WebApplication app = ExpoPortal.Create("http://127.0.0.1:0");

    public Portal()
    {
        app.StartAsync().Wait();
        HttpClient.DefaultProxy = new WebProxy(app.Urls.First());
        Device.DataDir = Directory.CreateTempSubdirectory().FullName;
    }

    public void Dispose() => app.StopAsync().Wait();
}

[CollectionDefinition("portal")]
public class PortalCollection : ICollectionFixture<Portal>
{
}
