extern alias stub;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Sandal.WASM.Constants;
using Sandal.WASM.Models;
using Sandal.WASM.Pages;
using Sandal.WASM.Providers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sandal.WASM.Tests
{
    /// <summary>
    /// Starts the stub server once for the run on a free loopback port and points the app's
    /// address holder at it before any channel is made.
    /// </summary>
    public sealed class StubServerFixture : IAsyncLifetime
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
        private WebApplication _app;
        public stub::Sandal.Stub.Store Store { get; private set; }

        public async Task InitializeAsync()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Outside a browser the client speaks HTTP/2 over plain http.
            _app = stub::Sandal.Stub.StubServer.Build(new[] { "--urls", url, "--Kestrel:EndpointDefaults:Protocols=Http2" });
            await _app.StartAsync();
            Store = _app.Services.GetRequiredService<stub::Sandal.Stub.Store>();
            GrpcSettings.GrpcAddress = url;
        }

        public async Task DisposeAsync() => await _app.DisposeAsync();

        /// <summary>
        /// A browser page: its own services, registered as Program registers them.
        /// </summary>
        public static BunitContext NewPage()
        {
            var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            Program.AddServices(ctx.Services);
            return ctx;
        }

        public static async Task<string> CreateTrip(string name, DateTime start, DateTime end)
        {
            var trip = new ClientTrip { Id = Guid.NewGuid(), Name = name, StartDate = start, EndDate = end };
            await new TripProvider().CreateTrip(trip);
            return trip.Id.ToString();
        }

        public static IRenderedComponent<Trip> OpenTrip(BunitContext page, string tripId)
        {
            var cut = page.Render<Trip>(p => p.Add(t => t._tripId, tripId));
            cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".trip-date-item")), Wait);
            return cut;
        }

        /// <summary>
        /// Retries the assertion until it holds or the wait is over, for state that changes with
        /// no render to wake bUnit's own waits.
        /// </summary>
        public static void Eventually(Action assertion)
        {
            var end = DateTime.UtcNow + Wait;
            while (true)
            {
                try
                {
                    assertion();
                    return;
                }
                catch (Exception) when (DateTime.UtcNow < end)
                {
                    Thread.Sleep(50);
                }
            }
        }

        public static Task ClickText<T>(IRenderedComponent<T> cut, string selector, string text) where T : Microsoft.AspNetCore.Components.IComponent
        {
            return cut.FindAll(selector).First(e => e.TextContent.Trim() == text).ClickAsync(new());
        }
    }

    [CollectionDefinition("stub")]
    public class StubCollection : ICollectionFixture<StubServerFixture>
    {
    }
}
