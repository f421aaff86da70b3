// Part of the API stand-in: answers a season's matchdays, their games and the team of a matchday.
using System.Globalization;

namespace TornMentEdition.Api;

public static class ScheduleEndpoints
{
    /// <summary>
    /// GetLeagueCalendar: the matchdays of _League's season _Epoca (its newest season when 0),
    /// each with the league's seasons (newest first) and the current matchday (the first with a
    /// game not yet played, else the last). GetMyGamesLeague: the games of a matchday.
    /// GetWeekTeam: the matchday's best eleven (see WeekTeam, rated by ApiData.Ratings).
    /// </summary>
    public static void MapSchedule(this WebApplication app, ApiData data)
    {
        app.MapGet("/api/Content/GetLeagueCalendar", (HttpRequest req) =>
        {
            var league = data.Leagues.FirstOrDefault(l => l.id == req.Query["_League"]);
            if (league == null) return Results.Json(new List<object>());
            int season = int.TryParse(req.Query["_Epoca"], out var s) && s != 0 ? s : league.seasons.Max();
            var days = data.Games.Where(g => g.league == league.id && g.season == season)
                .GroupBy(g => g.matchday).OrderBy(d => d.Key).ToList();
            var current = days.FirstOrDefault(d => d.Any(g => !data.Finished(g)))?.Key ?? days.LastOrDefault()?.Key ?? 0;
            var seasons = league.seasons.OrderByDescending(x => x).Select(x => new { season = x.ToString() }).ToList();
            return Results.Json(days.Select(d => new
            {
                games_day = d.Key,
                games_season = season.ToString(),
                games_date = d.Min(data.KickOff).ToString("dd/MM", CultureInfo.InvariantCulture),
                seasonday = current,
                seasons,
            }).ToList());
        });

        app.MapGet("/api/Bet/GetMyGamesLeague", (HttpRequest req) =>
        {
            var fixtures = MatchdayGames(data, req.Query["liga"], req.Query["epoca"], req.Query["day"])
                .Select(g =>
                {
                    var f = data.Fixture(g);
                    // The app keeps the first five characters: the day and the month.
                    f["_date"] = data.KickOff(g).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    f["casagolosmarcadoshalf"] = f["foragolossofridoshalf"] = g.homeHalf ?? 0;
                    f["casagolossofridoshalf"] = f["foragolosmarcadoshalf"] = g.awayHalf ?? 0;
                    return f;
                }).ToList();
            return Results.Json(new { count = fixtures.Count, fixtures });
        });

        app.MapGet("/api/Report/GetWeekTeam", (HttpRequest req) =>
            Results.Json(WeekTeam(data, MatchdayGames(data, req.Query["_League"], req.Query["_Season"], req.Query["_Day"]))));
    }

    static List<Game> MatchdayGames(ApiData data, string league, string season, string day) =>
        data.Games.Where(g => g.league == league && g.season.ToString() == season && g.matchday.ToString() == day)
            .OrderBy(data.KickOff).ThenBy(g => g.id).ToList();

    static readonly (string position, int count)[] Lines =
        { ("Goalkeeper", 1), ("Defender", 3), ("Midfielder", 4), ("Forward", 3) };

    /// <summary>
    /// The best eleven of the matchday's played games, in TeamOfWeek's slot order (keeper, three
    /// defenders, four midfielders, three forwards), best first in each line; none while a game
    /// is still to play.
    /// </summary>
    static List<Dictionary<string, object>> WeekTeam(ApiData data, List<Game> games)
    {
        if (games.Count == 0 || games.Any(g => !data.Finished(g))) return new();
        var rated = games.SelectMany(g => new[] { (g, g.home), (g, g.away) })
            .SelectMany(t => data.Ratings(t.g, t.Item2).Select(r => (game: t.g, r.player, r.rating))).ToList();
        return Lines.SelectMany(l => rated.Where(r => r.player.position == l.position)
                .OrderByDescending(r => r.rating).ThenByDescending(r => r.player.value).ThenBy(r => r.player.id)
                .Take(l.count))
            .Select((r, i) => Row(data, r.game, r.player, r.rating, i + 1)).ToList();
    }

    static Dictionary<string, object> Row(ApiData data, Game g, Player p, double rating, int pos)
    {
        var row = TopPlayersEndpoints.Row(data, p, pos, new List<double> { rating });
        row["game_id"] = g.id;
        row["player_stats"] = rating.ToString("0.0", CultureInfo.InvariantCulture);
        return row;
    }
}
