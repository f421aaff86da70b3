// Part of the API stand-in: answers the two clubs' compared statistics of a game (GetAllGameStatsV2).
namespace TornMentEdition.Api;

public static class GameStatsEndpoints
{
    /// <summary>
    /// GetAllGameStatsV2: the clubs _Home and _Away compared over their finished games in _League
    /// (every season, newest first); null when either club has none there. The figures are those
    /// of each club's last four games at its venue (home for _Home, away for _Away) and, as Tot,
    /// of its last four games anywhere.
    /// </summary>
    public static void MapGameStats(this WebApplication app, ApiData data)
    {
        app.MapGet("/Api/Report/GetAllGameStatsV2", (HttpRequest req) =>
        {
            int home = int.TryParse(req.Query["_Home"], out var h) ? h : 0;
            int away = int.TryParse(req.Query["_Away"], out var a) ? a : 0;
            var played = data.Games.Where(g => g.league == req.Query["_League"] && data.Finished(g))
                .OrderByDescending(data.KickOff).ToList();
            var allHome = played.Where(g => g.home == home || g.away == home).ToList();
            var allAway = played.Where(g => g.home == away || g.away == away).ToList();
            if (allHome.Count == 0 || allAway.Count == 0) return Results.Json<object>(null);
            var lastHome = allHome.Where(g => g.home == home).Take(4).ToList();
            var lastAway = allAway.Where(g => g.away == away).Take(4).ToList();
            var h4 = allHome.Take(4).ToList();
            var a4 = allAway.Take(4).ToList();
            return Results.Json(new
            {
                home_team_value = data.Team(home).value * 1e6,
                away_team_value = data.Team(away).value * 1e6,
                home_team_valuelast = LineUpValue(data, home),
                away_team_valuelast = LineUpValue(data, away),
                home_team_homePossesion = Average(lastHome, g => Possession(data, home, g), ApiData.Percent),
                home_team_homePossesionTot = Average(h4, g => Possession(data, home, g), ApiData.Percent),
                home_team_allPossesion = Average(allHome, g => Possession(data, home, g), ApiData.Percent),
                away_team_homePossesion = Average(lastAway, g => Possession(data, away, g), ApiData.Percent),
                away_team_homePossesionTot = Average(a4, g => Possession(data, away, g), ApiData.Percent),
                away_team_allPossesion = Average(allAway, g => Possession(data, away, g), ApiData.Percent),
                home_team_homegoalstenps = Average(lastHome, g => Attempts(data, home, g)),
                home_team_allgoalstenps = Average(h4, g => Attempts(data, home, g)),
                away_team_homegoalstenps = Average(lastAway, g => Attempts(data, away, g)),
                away_team_allgoalstenps = Average(a4, g => Attempts(data, away, g)),
                home_golosmarcados = Average(lastHome, g => Scored(home, g)),
                home_golossofridos = Average(lastHome, g => Conceded(home, g)),
                home_golosmarcadosTot = Average(h4, g => Scored(home, g)),
                home_golossofridosTot = Average(h4, g => Conceded(home, g)),
                away_golosmarcados = Average(lastAway, g => Scored(away, g)),
                away_golossofridos = Average(lastAway, g => Conceded(away, g)),
                away_golosmarcadosTot = Average(a4, g => Scored(away, g)),
                away_golossofridosTot = Average(a4, g => Conceded(away, g)),
                home_formTot = h4.Sum(g => Points(home, g)),
                away_formTot = a4.Sum(g => Points(away, g)),
                _ReturnLastHomeGames = lastHome.Select(g => Row(data, g)),
                _ReturnLastAwayGames = lastAway.Select(g => Row(data, g)),
                _ReturnAllHomeGames = allHome.Select(g => Row(data, g)),
                _ReturnAllAwayGames = allAway.Select(g => Row(data, g)),
                _ReturnHeadToHead = allHome.Where(g => g.home == away || g.away == away).Select(g => Row(data, g)),
            });
        });
    }

    static int Scored(int team, Game g) => ApiData.Goals(g, team).scored;

    static int Conceded(int team, Game g) => ApiData.Goals(g, team).conceded;

    static int Points(int team, Game g) =>
        Scored(team, g) > Conceded(team, g) ? 3 : Scored(team, g) == Conceded(team, g) ? 1 : 0;

    /// <summary>
    /// A club's share of the ball in a game (0..1): even, moved by up to 30 points by the two
    /// clubs' values.
    /// </summary>
    static double Possession(ApiData data, int team, Game g)
    {
        double own = data.Team(team).value, other = data.Team(g.home == team ? g.away : g.home).value;
        return 0.5 + 0.3 * (own - other) / (own + other);
    }

    /// <summary>
    /// A club's goal attempts in a game: one for each 5% of the ball, three for each goal.
    /// </summary>
    static double Attempts(ApiData data, int team, Game g) => Possession(data, team, g) * 20 + 3 * Scored(team, g);

    static string Average(List<Game> games, Func<Game, double> figure, Func<double, string> format = null)
    {
        double average = games.Count == 0 ? 0 : games.Average(figure);
        return format != null ? format(average) : average.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The value of the club's eleven most valuable players, taken as its last line-up.
    /// </summary>
    static double LineUpValue(ApiData data, int team) =>
        data.Players.Where(p => p.team == team).OrderByDescending(p => p.value).Take(11).Sum(p => p.value) * 1e6;

    /// <summary>
    /// A finished game as a Fixture row; the halves' statistics (and the summary link) are kept for
    /// the games that have a video.
    /// </summary>
    static Dictionary<string, object> Row(ApiData data, Game g)
    {
        var row = data.Fixture(g);
        int loaded = g.video != null ? 1 : 0;
        row["casagolosmarcados"] = g.homeGoals.ToString();
        row["casagolossofridos"] = g.awayGoals;
        row["casagolosmarcadoshalf"] = g.homeHalf ?? 0;
        row["casagolossofridoshalf"] = g.awayHalf ?? 0;
        row["isLoadHalf1"] = loaded;
        row["isLoadHalf2"] = loaded;
        row["LinkSumario"] = loaded == 1 ? "g_1_" + g.id : "";
        return row;
    }
}
