// Part of the API stand-in: answers the leagues, the latest highlights, a game's data and the top scorers.
using System.Globalization;

namespace TornMentEdition.Api;

/// <summary>
/// The other apps, the latest highlights, a game's line-ups, timeline and period statistics, and
/// the top scorers.
/// </summary>
public static class HighlightsAndScorersEndpoints
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly string[] Formations = { "4-4-2", "4-3-3", "3-5-2", "4-5-1" };
    static readonly string[] Positions = { "Goalkeeper", "Defender", "Midfielder", "Forward" };

    public static void MapHighlightsAndScorers(this WebApplication app, ApiData data)
    {
        // GetAllLeagues: the apps of apps.json by name; without that file the answer is empty.
        app.MapGet("/api/Content/GetAllLeagues", () =>
            File.Exists(Path.Combine(data.Dir, "apps.json"))
                ? Results.Json(data.Read<List<Dictionary<string, string>>>("apps.json").OrderBy(a => a["App_appname"]))
                : Results.Text(""));

        // GetLatestHighLights: finished games with a video of _League (0: every league), newest
        // first; _date is the day alone, the app adds _time to it.
        app.MapGet("/api/Report/GetLatestHighLights", (HttpRequest req) =>
        {
            string league = req.Query["_League"];
            return Results.Json(data.Games
                .Where(g => data.Finished(g) && !string.IsNullOrEmpty(g.video) && (league is null or "" or "0" || g.league == league))
                .OrderByDescending(data.KickOff).ThenByDescending(g => g.id)
                .Select(g =>
                {
                    var f = data.Fixture(g);
                    f["_date"] = data.KickOff(g).ToString("yyyy-MM-dd");
                    return f;
                }));
        });

        // GetGameData: with _GameId the game's header, line-ups and timeline; with _IdGame and
        // _Parte (0 game, 1 and 2 the halves) that period's statistics. An unknown game: null.
        app.MapGet("/api/Content/GetGameData", (HttpRequest req) =>
        {
            if (int.TryParse(req.Query["_GameId"], out var id))
            {
                var g = data.Games.FirstOrDefault(x => x.id == id);
                return Results.Json(g == null ? null : GameForStat(data, g));
            }
            int.TryParse(req.Query["_IdGame"], out id);
            int.TryParse(req.Query["_Parte"], out var part);
            var game = data.Games.FirstOrDefault(x => x.id == id);
            return Results.Json(game == null || !data.Finished(game) ? null : Statistics(data, game, part));
        });

        // ListLigueTopScores: the players with goals, of _Entidade's teams (no _Entidade: every
        // league), best first, 10 a page by _Page; valor is the goals.
        app.MapGet("/api/Content/ListLigueTopScores", (HttpRequest req) =>
        {
            string league = req.Query["_Entidade"];
            int page = int.TryParse(req.Query["_Page"], out var n) ? n : 0;
            return Results.Json(data.Players
                .Where(p => p.goals > 0 && (string.IsNullOrEmpty(league) || data.Games.Any(g => g.league == league && (g.home == p.team || g.away == p.team))))
                .OrderByDescending(p => p.goals).ThenBy(p => p.name)
                .Skip(page * 10).Take(10)
                .Select(p =>
                {
                    var row = data.PlayerRow(p);
                    row["valor"] = p.goals.ToString();
                    return row;
                }));
        });
    }

    /// <summary>
    /// A number mixed from the given ones: the same game always gives the same figures.
    /// </summary>
    static int Mix(params int[] values)
    {
        unchecked
        {
            uint h = 2166136261;
            foreach (var v in values) h = (h ^ (uint)v) * 16777619;
            h ^= h >> 15;
            h *= 0x2c1b3c6d;
            h ^= h >> 12;
            return (int)(h & int.MaxValue);
        }
    }

    record Side(Team team, bool home, string formation, List<Player> starters, List<Player> bench);
    record Event(int half, int minute, bool home, string action, Player player, Player other = null);

    /// <summary>
    /// A team's line-up in a game: the formation, then the best valued goalkeeper, defenders,
    /// midfielders and forwards it asks for, in that order; the others on the bench.
    /// </summary>
    static Side Lineup(ApiData data, Game g, bool home)
    {
        var team = data.Team(home ? g.home : g.away);
        var formation = Formations[Mix(g.id, team.id) % Formations.Length];
        var counts = ("1-" + formation).Split('-').Select(int.Parse).ToArray();
        var squad = data.Players.Where(p => p.team == team.id).OrderByDescending(p => p.value).ToList();
        var starters = Positions.SelectMany((pos, i) => squad.Where(p => p.position == pos).Take(counts[i])).ToList();
        var bench = squad.Except(starters).OrderBy(p => Array.IndexOf(Positions, p.position)).ThenBy(p => p.number).ToList();
        return new Side(team, home, formation, starters, bench);
    }

    /// <summary>
    /// A finished game's events: its goals (by half, scorers weighted by their season goals),
    /// cards and three substitutions a side, each half in minute order.
    /// </summary>
    static List<Event> Events(ApiData data, Game g, Side[] sides)
    {
        var events = new List<Event>();
        foreach (var s in sides)
        {
            var outfield = s.starters.Skip(1).ToList();
            var weighted = outfield.SelectMany(p => Enumerable.Repeat(p, p.goals)).DefaultIfEmpty(outfield[^1]).ToList();
            int total = s.home ? g.homeGoals.Value : g.awayGoals.Value, first = s.home ? g.homeHalf.Value : g.awayHalf.Value;
            for (int k = 0; k < total; k++)
            {
                int half = k < first ? 1 : 2, r = Mix(g.id, s.team.id, k);
                events.Add(new Event(half, (half - 1) * 45 + 1 + r % 45, s.home, "Goal", weighted[r % weighted.Count]));
            }
            int yellows = Mix(g.id, s.team.id, 100) % 3, reds = Mix(g.id, s.team.id, 200) % 8 == 0 ? 1 : 0;
            for (int k = 0; k < yellows + reds; k++)
            {
                int r = Mix(g.id, s.team.id, 300 + k), minute = 1 + r % 90;
                events.Add(new Event(minute <= 45 ? 1 : 2, minute, s.home, k < yellows ? "Yellow Card" : "Red Card", outfield[r % outfield.Count]));
            }
            // Scorers and sent-off players stay on.
            var off = outfield.Where(p => !events.Any(e => e.player == p && e.action != "Yellow Card")).Reverse().Take(3).ToList();
            var on = s.bench.Where(p => p.position != "Goalkeeper").OrderByDescending(p => p.value).Take(off.Count).ToList();
            for (int k = 0; k < on.Count; k++)
                events.Add(new Event(2, 58 + 10 * k + Mix(g.id, s.team.id, 400 + k) % 8, s.home, "Substitution", on[k], off[k]));
        }
        return events.OrderBy(e => e.half).ThenBy(e => e.minute).ThenBy(e => !e.home).ToList();
    }

    /// <summary>
    /// The game's header; for a finished game also both line-ups (starters "I", substitutes who
    /// came on "SU", the others "S") and the timeline with the half markers.
    /// </summary>
    static object GameForStat(ApiData data, Game g)
    {
        var sides = new[] { Lineup(data, g, true), Lineup(data, g, false) };
        var finished = data.Finished(g);
        var events = finished ? Events(data, g, sides) : new List<Event>();
        var history = new List<Dictionary<string, object>>();
        int home = 0, away = 0;
        foreach (var half in new[] { 1, 2 })
        {
            if (finished) history.Add(Entry(g, half, half + " Half", "", "", ""));
            foreach (var e in events.Where(e => e.half == half))
            {
                string description = e.action + " " + e.player.name;
                if (e.action == "Goal")
                {
                    if (e.home) home++; else away++;
                    description = "Goal " + home + "-" + away + " " + e.player.name;
                }
                if (e.action == "Substitution") description = "Substitution - In " + e.player.name + " - Out " + e.other.name;
                history.Add(Entry(g, half, e.home ? "Home" : "Away", e.action, e.minute + "'", description));
            }
        }
        List<Dictionary<string, object>> Players(Side s) => !finished ? new() : s.starters.Select(p => (p, "I"))
            .Concat(s.bench.Select(p => (p, events.Any(e => e.action == "Substitution" && e.player == p) ? "SU" : "S")))
            .Select(x => PlayerInGame(data, g, s, x.p, x.Item2, events)).ToList();
        return new Dictionary<string, object>
        {
            ["games_id"] = g.id,
            ["games_namehome"] = sides[0].team.name,
            ["games_nameqway"] = sides[1].team.name,
            ["games_date"] = data.KickOff(g).ToString("yyyy-MM-dd"),
            ["games_time"] = g.time,
            ["games_goalshome"] = g.homeGoals?.ToString() ?? "",
            ["games_goalsaway"] = g.awayGoals?.ToString() ?? "",
            ["games_goalshomehalf"] = g.homeHalf?.ToString() ?? "",
            ["games_golsawayhalf"] = g.awayHalf?.ToString() ?? "",
            ["team_logo_home"] = sides[0].team.logo,
            ["team_logo_away"] = sides[1].team.logo,
            ["hometatic"] = finished ? sides[0].formation : "",
            ["awaytatic"] = finished ? sides[1].formation : "",
            ["homeplayers"] = Players(sides[0]),
            ["awaylayers"] = Players(sides[1]),
            ["gamehistory"] = history,
        };
    }

    static Dictionary<string, object> Entry(Game g, int half, string homeaway, string action, string minute, string description) => new()
    {
        ["games_id"] = g.id,
        ["homeaway"] = homeaway,
        ["action"] = action,
        ["half"] = half.ToString(),
        ["minute"] = minute,
        ["description"] = description,
    };

    /// <summary>
    /// A player's line-up row; the rating grows with the goals the player scored in the game.
    /// </summary>
    static Dictionary<string, object> PlayerInGame(ApiData data, Game g, Side s, Player p, string status, List<Event> events)
    {
        var rating = Math.Min(10, 6 + Mix(g.id, p.id) % 21 / 10.0 + events.Count(e => e.action == "Goal" && e.player == p));
        return new Dictionary<string, object>
        {
            ["playerid"] = p.id,
            ["participantNumber"] = p.number.ToString(),
            ["participantName"] = p.name,
            ["playername"] = p.name,
            ["playerphoto"] = p.photo,
            ["country"] = p.country,
            ["playerRating"] = rating.ToString("0.0", Inv),
            ["playervalue"] = p.value.ToString("0.0", Inv) + "M€",
            ["playervaluedecimal"] = (decimal)p.value * 1000000,
            ["playerStatus"] = status,
            ["teamid"] = s.team.id,
            ["gameid"] = g.id,
            ["homeid"] = g.home,
            ["awayid"] = g.away,
            ["league"] = g.league,
            ["season"] = g.season,
        };
    }

    /// <summary>
    /// The figures of one period (0 the game, 1 and 2 the halves) of a finished game: goals and
    /// cards from its events, the rest mixed from the game and grown with its goals; the game is
    /// the sum of its halves (possession their mean).
    /// </summary>
    static object Statistics(ApiData data, Game g, int part)
    {
        var sides = new[] { Lineup(data, g, true), Lineup(data, g, false) };
        var events = Events(data, g, sides);
        var halves = part == 1 || part == 2 ? new[] { part } : new[] { 1, 2 };
        int Count(bool home, string action) => events.Count(e => e.home == home && e.action == action && halves.Contains(e.half));
        int Sum(Func<int, int> perHalf) => halves.Sum(perHalf);
        int OnTarget(bool home, int half) => events.Count(e => e.home == home && e.action == "Goal" && e.half == half) + Mix(g.id, half, home ? 1 : 2) % 4;
        int Attempts(bool home, int half) => OnTarget(home, half) + 1 + Mix(g.id, half, home ? 3 : 4) % 6;
        int Dangerous(bool home, int half) => 2 * Attempts(home, half) + Mix(g.id, half, home ? 5 : 6) % 8;
        int possession = (int)Math.Round(halves.Average(h => 40 + Mix(g.id, h, 7) % 21));
        var f = new Dictionary<string, object>
        {
            ["games_id"] = g.id,
            ["_ParteJogo"] = part.ToString(),
            ["cTeamHomeName"] = sides[0].team.name,
            ["cTeamAwayName"] = sides[1].team.name,
            ["cGameResult"] = g.homeGoals + "-" + g.awayGoals,
            ["cGameResultHalf"] = g.homeHalf + "-" + g.awayHalf,
            ["_CasaPosseGeral"] = possession + "%",
            ["_ForaPosseGeral"] = 100 - possession + "%",
        };
        foreach (var (home, side) in new[] { (true, "Casa"), (false, "Fora") })
        {
            f["_" + side + "GolosGeral"] = Count(home, "Goal").ToString();
            f["_" + side + "RemateencuadradoGeral"] = Sum(h => OnTarget(home, h)).ToString();
            f["_" + side + "TentativaDeGoloGeral"] = Sum(h => Attempts(home, h)).ToString();
            f["_" + side + "AtaquesPerigososGeral"] = Sum(h => Dangerous(home, h)).ToString();
            f["_" + side + "AtaquesGeral"] = Sum(h => Dangerous(home, h) + 15 + Mix(g.id, h, home ? 8 : 9) % 20).ToString();
            f["_" + side + "DefesasGeral"] = Sum(h => OnTarget(!home, h) - events.Count(e => e.home != home && e.action == "Goal" && e.half == h)).ToString();
            f["_CartaoAmarelo" + side + "Geral"] = Count(home, "Yellow Card").ToString();
            f["_CartaoVermelho" + side + "Geral"] = Count(home, "Red Card").ToString();
        }
        return f;
    }
}
