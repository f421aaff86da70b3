// Part of the API stand-in: the data folder's leagues, teams, games and players, and the figures computed from them.
using System.Globalization;
using System.Text.Json;

namespace TornMentEdition.Api;

public record League(string id, string name, string country, string flag, int[] seasons);
public record Team(int id, string name, string logo, string stadium, string city, double value);
public record Game(int id, string league, int season, int matchday, int day, string time, int home, int away,
    int? homeGoals, int? awayGoals, int? homeHalf, int? awayHalf, string video);
public record Player(int id, string name, int team, int number, string position, string country, int age,
    double value, string photo, int goals);

/// <summary>
/// The stand-in's data: one league, its teams, games and players. Game days are counted from
/// the day the stand-in starts.
/// </summary>
public class ApiData
{
    public DateTime Today { get; } = DateTime.Today;
    public List<League> Leagues { get; }
    public List<Team> Teams { get; }
    public List<Game> Games { get; }
    public List<Player> Players { get; }
    public string Dir { get; }

    public ApiData(string dir)
    {
        Dir = dir;
        var league = JsonDocument.Parse(File.ReadAllText(Path.Combine(dir, "league.json"))).RootElement;
        Leagues = league.GetProperty("leagues").Deserialize<List<League>>();
        Teams = league.GetProperty("teams").Deserialize<List<Team>>();
        Games = Read<List<Game>>("games.json");
        Players = Read<List<Player>>("players.json");
    }

    public T Read<T>(string file) => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(Dir, file)));

    public Team Team(int id) => Teams.FirstOrDefault(t => t.id == id);

    /// <summary>
    /// The game's kick-off, from its day offset and time.
    /// </summary>
    public DateTime KickOff(Game g) => Today.AddDays(g.day).Add(TimeSpan.Parse(g.time));

    public bool Finished(Game g) => g.homeGoals != null;

    /// <summary>
    /// Average goals scored and conceded by a team in its finished games before a date
    /// (one a game when it has none yet).
    /// </summary>
    public (double scored, double conceded) Form(int team, DateTime before)
    {
        var played = Games.Where(g => Finished(g) && KickOff(g) < before && (g.home == team || g.away == team)).ToList();
        if (played.Count == 0) return (1, 1);
        double scored = played.Sum(g => Goals(g, team).scored);
        double conceded = played.Sum(g => Goals(g, team).conceded);
        return (scored / played.Count, conceded / played.Count);
    }

    /// <summary>
    /// A finished game's goals seen from one of its teams.
    /// </summary>
    public static (int scored, int conceded) Goals(Game g, int team) =>
        g.home == team ? (g.homeGoals.Value, g.awayGoals.Value) : (g.awayGoals.Value, g.homeGoals.Value);

    /// <summary>
    /// A team's players' ratings in one finished game: 6 plus 1 for a win (0.5 for a draw), 1.5 a
    /// goal; keepers and defenders 1 for a clean sheet and -0.5 a goal conceded; midfielders and
    /// forwards 0.25 a team goal. The team's goals go to its scorers (players with goals, most
    /// first) in turn, starting at the one the game's id picks.
    /// </summary>
    public IEnumerable<(Player player, double rating)> Ratings(Game g, int team)
    {
        var (scored, conceded) = Goals(g, team);
        var players = Players.Where(p => p.team == team).ToList();
        var scorers = players.Where(p => p.goals > 0).OrderByDescending(p => p.goals).ThenBy(p => p.id).ToList();
        var goals = Enumerable.Range(0, scorers.Count == 0 ? 0 : scored)
            .Select(k => scorers[(g.id + k) % scorers.Count].id).ToList();
        foreach (var p in players)
        {
            double rating = 6 + (scored > conceded ? 1 : scored == conceded ? 0.5 : 0) + 1.5 * goals.Count(id => id == p.id);
            if (p.position is "Goalkeeper" or "Defender")
                rating += conceded == 0 ? 1 : -0.5 * conceded;
            else
                rating += 0.25 * scored;
            yield return (p, rating);
        }
    }

    /// <summary>
    /// A player in the app's cEntityPlayer shape.
    /// </summary>
    public Dictionary<string, object> PlayerRow(Player p)
    {
        var team = Team(p.team);
        return new Dictionary<string, object>
        {
            ["playerid"] = p.id,
            ["nome"] = p.name,
            ["clubeid"] = team.id.ToString(),
            ["clube"] = team.name,
            ["imagemclube"] = team.logo,
            ["idade"] = p.age.ToString(),
            ["imagem"] = p.photo,
            ["posicao"] = p.position,
            ["pais"] = p.country,
            ["numero"] = p.number.ToString(),
            ["valor"] = "€" + p.value.ToString("0.0", CultureInfo.InvariantCulture) + "m",
            ["valorDecimal"] = p.value.ToString(CultureInfo.InvariantCulture),
        };
    }

    /// <summary>
    /// The game's prediction from both teams' form before it: expected goals, the chances of a
    /// home win, a draw and an away win (Poisson model), the predicted outcome and the odds.
    /// </summary>
    public Prediction Predict(Game g)
    {
        var home = Form(g.home, KickOff(g));
        var away = Form(g.away, KickOff(g));
        double lh = (home.scored + away.conceded) / 2 + 0.2, la = (away.scored + home.conceded) / 2;
        double pH = 0, pD = 0, pA = 0;
        for (int h = 0; h <= 10; h++)
            for (int a = 0; a <= 10; a++)
            {
                double p = Poisson(lh, h) * Poisson(la, a);
                if (h > a) pH += p; else if (h == a) pD += p; else pA += p;
            }
        double sum = pH + pD + pA;
        pH /= sum; pD /= sum; pA /= sum;
        string tip = pH >= pD && pH >= pA ? "1" : pA > pD ? "2" : "X";
        return new Prediction(pH, pD, pA, (int)Math.Round(lh), (int)Math.Round(la), tip, lh + la);
    }

    /// <summary>
    /// The chance of a Poisson count with mean l being n or fewer.
    /// </summary>
    public static double AtMost(double l, int n) => Enumerable.Range(0, n + 1).Sum(k => Poisson(l, k));

    static double Poisson(double l, int k)
    {
        double p = Math.Exp(-l);
        for (int i = 1; i <= k; i++) p *= l / i;
        return p;
    }

    /// <summary>
    /// The fixture fields every games answer shares (the app's Fixture shape).
    /// </summary>
    public Dictionary<string, object> Fixture(Game g)
    {
        var home = Team(g.home);
        var away = Team(g.away);
        var league = Leagues.First(l => l.id == g.league);
        var p = Predict(g);
        return new Dictionary<string, object>
        {
            ["idgame"] = g.id,
            ["_date"] = KickOff(g).ToString("yyyy-MM-dd HH:mm"),
            ["_time"] = g.time,
            ["status"] = Finished(g) ? 1 : 2,
            ["matchday"] = g.matchday,
            ["liga"] = league.id,
            ["leagueName"] = league.name,
            ["imagem"] = league.flag,
            ["idcasa"] = home.id,
            ["idfora"] = away.id,
            ["casa"] = home.id.ToString(),
            ["fora"] = away.id.ToString(),
            ["homeTeamName"] = home.name,
            ["awayTeamName"] = away.name,
            ["homeTeamName_Logo"] = home.logo,
            ["awayTeamName_Logo"] = away.logo,
            ["logohome"] = home.logo,
            ["logoaway"] = away.logo,
            ["homeStadium"] = home.stadium,
            ["games_stadium"] = home.stadium,
            ["games_group"] = league.name,
            ["finalgolosmarcados"] = g.homeGoals ?? 0,
            ["finalgolossofridos"] = g.awayGoals ?? 0,
            ["prevgolosh"] = p.homeGoals.ToString(),
            ["prevgolosa"] = p.awayGoals.ToString(),
            ["games_percentprev"] = Percent(Math.Max(p.home, Math.Max(p.draw, p.away))),
            ["Linkvideo"] = g.video ?? "",
        };
    }

    public static string Percent(double p) => (p * 100).ToString("00.00", System.Globalization.CultureInfo.InvariantCulture);
}

/// <summary>
/// A game's predicted chances (0..1), expected score, outcome ("1", "X" or "2") and expected
/// total goals.
/// </summary>
public record Prediction(double home, double draw, double away, int homeGoals, int awayGoals, string tip, double goals);
