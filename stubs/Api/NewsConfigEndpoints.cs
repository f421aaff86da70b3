// Part of the API stand-in: answers the news feed (RSS) and the app's languages (GetAppLanguages).
using System.Text;
using System.Xml.Linq;

namespace TornMentEdition.Api;

public record NewsItem(int id, int day, string time, string topic, string publisher, string link, string headline);
public record AppLanguage(int id, string code, string lang, Dictionary<string, string> names);

public static class NewsConfigEndpoints
{
    /// <summary>
    /// The news feed (RSS 2.0 from news.json: all items, a topic's items, or those whose headline
    /// has every word of q) and GetAppLanguages (the app's languages, described in _Language).
    /// </summary>
    public static void MapNewsConfig(this WebApplication app, ApiData data)
    {
        var news = data.Read<List<NewsItem>>("news.json");
        var languages = data.Read<List<AppLanguage>>("languages.json");

        app.MapGet("/rss", () => Feed(data, news));
        app.MapGet("/rss/headlines/section/topic/{topic}", (string topic) =>
            Feed(data, news.Where(n => string.Equals(n.topic, topic, StringComparison.OrdinalIgnoreCase))));
        app.MapGet("/rss/search", (HttpRequest req) =>
        {
            var words = req.Query["q"].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return Feed(data, news.Where(n => words.All(w => Words(n.headline).Contains(w, StringComparer.OrdinalIgnoreCase))));
        });

        app.MapGet("/api/Report/GetAppLanguages", (HttpRequest req) =>
        {
            var asked = req.Query["_Language"].ToString().ToLowerInvariant();
            return Results.Json(languages.OrderBy(l => l.id).Select(l => new
            {
                l.id,
                Lang = l.lang,
                Description = l.names.TryGetValue(asked, out var name) ? name : l.names["en"],
                Langcode = l.code,
            }));
        });
    }

    static string[] Words(string text) => text.Split(new[] { ' ', ':', ',', '.' }, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// An RSS 2.0 channel with one item a news: "Headline - Publisher", link, pubDate (RFC 1123)
    /// and source.
    /// </summary>
    static IResult Feed(ApiData data, IEnumerable<NewsItem> items)
    {
        var channel = new XElement("channel",
            new XElement("title", "News"),
            new XElement("link", "https://news.example"),
            items.Select(n => new XElement("item",
                new XElement("title", n.headline + " - " + n.publisher),
                new XElement("link", n.link),
                new XElement("guid", n.id),
                new XElement("pubDate", data.Today.AddDays(n.day).Add(TimeSpan.Parse(n.time)).ToUniversalTime().ToString("r")),
                new XElement("source", new XAttribute("url", new Uri(n.link).GetLeftPart(UriPartial.Authority)), n.publisher))));
        var rss = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement("rss", new XAttribute("version", "2.0"), channel));
        return Results.Text(rss.Declaration + "\n" + rss.Root, "application/rss+xml", Encoding.UTF8);
    }
}
