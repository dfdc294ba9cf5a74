// A small in-memory stand-in for the app's gRPC-Web backend, which cannot be had here. It keeps
// trips, itineraries, users, the open streams and the messages received in one store, and
// serves the methods that the client calls.
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Sandal.Stub
{
    public static class StubServer
    {
        public static void Main(string[] args) => Build(args).Run();

        /// <summary>
        /// The app: the service with gRPC-Web on, and CORS for the app's origin.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddGrpc();
            builder.Services.AddSingleton<Store>();
            builder.Services.AddCors(o => o.AddDefaultPolicy(p => p.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod()
                .WithExposedHeaders("Grpc-Status", "Grpc-Message", "Grpc-Encoding", "Grpc-Accept-Encoding")));
            var app = builder.Build();
            app.UseGrpcWeb();
            app.UseCors();
            app.MapGrpcService<SandalService>().EnableGrpcWeb().RequireCors();
            return app;
        }
    }
}
