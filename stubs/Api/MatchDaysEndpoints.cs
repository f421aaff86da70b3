// Part of the API stand-in: answers the match days by stadium (match-days).
namespace TornMentEdition.Api;

public static class MatchDaysEndpoints
{
    /// <summary>
    /// /edt_ligaucl/api/match-days: every match day (date, number) with the stadium and city of
    /// each of its games, oldest first.
    /// </summary>
    public static void MapMatchDays(this WebApplication app, ApiData data)
    {
        app.MapGet("/edt_ligaucl/api/match-days", () =>
        {
            var match_days = data.Games
                .GroupBy(g => data.KickOff(g).Date)
                .OrderBy(d => d.Key)
                .Select(d => new
                {
                    date = d.Key.ToString("yyyy-MM-dd"),
                    match_day = d.First().matchday.ToString(),
                    games = d.OrderBy(data.KickOff).Select(g => new { stadium = data.Team(g.home).stadium, city = data.Team(g.home).city }),
                });
            return Results.Json(new { match_days });
        });
    }
}
