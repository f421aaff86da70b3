// Part of the API stand-in: answers a league's next games from a date (GetMyNextGamesByDate).
using System.Globalization;

namespace TornMentEdition.Api;

public static class NextGamesEndpoints
{
    /// <summary>
    /// GetMyNextGamesByDate: the games of LeagueId from _GameDate (dd-MM-yyyy) on, oldest
    /// first, 10 a page by _Lastrecord (the page index).
    /// </summary>
    public static void MapNextGames(this WebApplication app, ApiData data)
    {
        app.MapGet("/api/Content/GetMyNextGamesByDate", (HttpRequest req) =>
        {
            var from = DateTime.ParseExact(req.Query["_GameDate"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture);
            int page = int.TryParse(req.Query["_Lastrecord"], out var n) ? n : 0;
            var fixtures = data.Games
                .Where(g => g.league == req.Query["LeagueId"] && data.KickOff(g) >= from)
                .OrderBy(data.KickOff).ThenBy(g => g.id)
                .Skip(page * 10).Take(10)
                .Select(data.Fixture).ToList();
            return Results.Json(new { count = fixtures.Count, fixtures });
        });
    }
}
