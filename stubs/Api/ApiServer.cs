// Stand-in for the app's web API and the news feed. Every answer is computed from the data folder
// and the request's query; paths and query names are matched without regard to case.
namespace TornMentEdition.Api;

public static class ApiServer
{
    static int active;

    /// <summary>
    /// Requests being answered now, in every running stand-in.
    /// </summary>
    public static int Active => active;

    public static string DefaultDataDir => Path.Combine(AppContext.BaseDirectory, "data");

    /// <summary>
    /// Starts the stand-in on 127.0.0.1 (port 0: a free one).
    /// </summary>
    public static async Task<WebApplication> StartAsync(string dataDir, int port = 0)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        var app = builder.Build();
        var data = new ApiData(dataDir);
        app.Use(async (context, next) =>
        {
            Interlocked.Increment(ref active);
            try { await next(context); }
            finally { Interlocked.Decrement(ref active); }
        });
        app.MapNextGames(data);
        app.MapMatchDays(data);
        app.MapClassification(data);
        app.MapGameStats(data);
        app.MapPredictions(data);
        app.MapNewsConfig(data);
        app.MapTopPlayers(data);
        app.MapSchedule(data);
        app.MapHighlightsAndScorers(data);
        await app.StartAsync();
        return app;
    }

    public static string Address(WebApplication app) => app.Urls.First();
}
