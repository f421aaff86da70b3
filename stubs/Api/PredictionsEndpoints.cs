// Part of the API stand-in: answers the predicted games of a day with their odds (GetMyGamesByDateV2).
using System.Globalization;

namespace TornMentEdition.Api;

public static class PredictionsEndpoints
{
    static readonly string[] Tips = { "1", "X", "2", "1X", "X2", "12" };

    /// <summary>
    /// GetMyGamesByDateV2: the predicted games of every league on _GameDate (dd-MM-yyyy) whose
    /// predicted outcome fits _Tip (ALL, 1, X, 2 or a double chance 1X, X2, 12), by kick-off,
    /// 10 a page by _LastRecord (the page index).
    /// </summary>
    public static void MapPredictions(this WebApplication app, ApiData data)
    {
        app.MapGet("/api/Content/GetMyGamesByDateV2", (HttpRequest req) =>
        {
            string tip = req.Query["_Tip"].ToString().ToUpperInvariant();
            int page = int.TryParse(req.Query["_LastRecord"], out var n) ? n : 0;
            var fixtures = new List<Dictionary<string, object>>();
            if (DateTime.TryParseExact(req.Query["_GameDate"], "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                fixtures = data.Games
                    .Where(g => data.KickOff(g).Date == date)
                    .Select(g => (g, p: data.Predict(g)))
                    .Where(x => tip == "ALL" || (Tips.Contains(tip) && tip.Contains(x.p.tip)))
                    .OrderBy(x => data.KickOff(x.g)).ThenBy(x => x.g.id)
                    .Skip(page * 10).Take(10)
                    .Select(x => Prediction(data, x.g, x.p, tip == "ALL" ? x.p.tip : tip)).ToList();
            return Results.Json(new { count = fixtures.Count, fixtures });
        });
    }

    /// <summary>
    /// The game's fixture with its tip split in two parts ("1"/"X" and "X"/"2"), the chances as
    /// whole percents ("45.00%"), the tip's chance and the odds of every outcome and goal line.
    /// </summary>
    static Dictionary<string, object> Prediction(ApiData data, Game g, Prediction p, string tip)
    {
        int home = (int)Math.Round(p.home * 100), draw = (int)Math.Round(p.draw * 100), away = (int)Math.Round(p.away * 100);
        var f = data.Fixture(g);
        // The match details show the day and the time side by side.
        f["_date"] = data.KickOff(g).ToString("yyyy-MM-dd");
        f["prevgolosh"] = tip.Contains('1') ? "1" : tip.StartsWith('X') ? "X" : "";
        f["prevgolosa"] = tip.Length == 2 ? tip[1..] : tip == "2" ? "2" : "";
        f["games_percentprev"] = ApiData.Percent(((tip.Contains('1') ? home : 0) + (tip.Contains('X') ? draw : 0) + (tip.Contains('2') ? away : 0)) / 100.0);
        f["vitoriascasa"] = ApiData.Percent(home / 100.0) + "%";
        f["empatescasa"] = ApiData.Percent(draw / 100.0) + "%";
        f["derrotascasa"] = ApiData.Percent(away / 100.0) + "%";
        f["Odd1"] = Odd(p.home);
        f["Oddx"] = Odd(p.draw);
        f["Odd2"] = Odd(p.away);
        f["Odd1x"] = Odd(p.home + p.draw);
        f["Oddx2"] = Odd(p.draw + p.away);
        f["Odd12"] = Odd(p.home + p.away);
        // The goal lines: over n.5 is more than n goals in all, under n.5 is n or fewer.
        for (int n = 0; n <= 2; n++)
        {
            f["OddMore" + n + "5"] = Odd(1 - ApiData.AtMost(p.goals, n));
            f["OddLess" + n + "5"] = Odd(ApiData.AtMost(p.goals, n));
        }
        return f;
    }

    static double Odd(double chance) => Math.Round(1 / chance, 2);
}
