using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Sandal.WASM.Constants;
using Sandal.WASM.JsInteropClasses;
using Sandal.WASM.Providers;
using Sandal.WASM.Services;

namespace Sandal.WASM
{
    /// <summary>
    /// Starts the app: reads the backend address and registers the app-wide services.
    /// </summary>
    public class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            builder.RootComponents.Add<App>("#app");
            GrpcSettings.GrpcAddress = builder.Configuration["GrpcAddress"] ?? GrpcSettings.GrpcAddress;
            AddServices(builder.Services);
            await builder.Build().RunAsync();
        }

        /// <summary>
        /// One instance each, since they hold state for the whole app (the chat history of each
        /// trip).
        /// </summary>
        public static void AddServices(IServiceCollection services)
        {
            services.AddSingleton<ITripService, TripService>();
            services.AddSingleton<ITripProvider, TripProvider>();
            services.AddSingleton<IUserProvider, UserProvider>();
            services.AddSingleton<IChatProvider, ChatProvider>();
            services.AddSingleton<ChatRoomService>();
            services.AddSingleton<ClipboardService>();
        }
    }
}
