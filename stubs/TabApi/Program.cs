// Stand-in for the app's server (not to be had here): an ASP.NET Core minimal API serving the
// endpoints that the app's TabApiService, LockerApiService and FileApiService call, at their paths
// and with the JSON their models read. State is in memory, seeded from data.json beside it.
// Start: dotnet run --project stubs/TabApi -- --urls http://127.0.0.1:5080
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;

namespace TabApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// Builds the server on the addresses that --urls names (loopback by default), with its
        /// state read from data.json, or from the file that --data names.
        /// </summary>
        public static WebApplication Create(string[] args, string dataPath = null)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            }

            var path = dataPath ?? builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
            var store = new Store(path);
            var app = builder.Build();
            Endpoints.MapAccount(app, store);
            Endpoints.MapRegistration(app, store);
            Endpoints.MapWorkspace(app, store);
            Endpoints.MapContent(app, store);
            Endpoints.MapSocial(app, store);
            Endpoints.MapNotifications(app, store);
            Endpoints.MapPlanner(app, store);
            Endpoints.MapLocker(app, store);
            Endpoints.MapFiles(app, store);
            return app;
        }
    }
}
