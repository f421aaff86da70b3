/*
 * Covers the app list, the highlights screen with its game and statistics pages, the scorers lists
 * and the stadiums page, all driven through a Phone whose Printed lines record alerts and browser
 * openings. Some tests reach empty, missing or failing answers by starting the Phone on a copied
 * or altered data directory, or by stopping its API. Find and FirstPage are shared helpers. Find
 * fetches the first descendant of a given type from the current page. FirstPage opens a scorers
 * tile and waits for its first ten rows.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using TornMentEdition.Api;
using TornMentEdition.Entities;
using TornMentEdition.Forms;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class HighlightsAndScorersTests
{
    /// <summary>
    /// Walks the current page's visual tree on the UI thread and returns the first element of type
    /// T; First throws if there is none.
    /// </summary>
    static T Find<T>(Phone phone) where T : Element => phone.Ui.Invoke(() =>
        ((IVisualTreeElement)phone.CurrentPage).GetVisualTreeDescendants().OfType<T>().First());

    [Fact]
    public void All_apps_lists_the_apps_and_a_tap_opens_its_store_page_with_the_banner_ad()
    {
        using var phone = Phone.Start();
        phone.Step("tap:All Apps");
        var text = phone.Render();
        Assert.IsType<AllApps>(phone.CurrentPage);
        // Checks that one app's entry is rendered above the other's.
        Assert.True(text.IndexOf("Calcio Serie A") < text.IndexOf("Premier Live | Premier League"));
        phone.Step("select:Premier Live");
        // Selecting an app must record a browser line with its store page address.
        Assert.Contains("browser: https://play.google.com/store/apps/details?id=com.tornmentedition.premier", Phone.Printed);
        // The page's banner must use the ad unit id held in App._AppAdsId.
        Assert.Equal(App._AppAdsId, phone.Ui.Invoke(() => Find<BannerAd>(phone).AdUnitId));
    }

    [Fact]
    public void All_apps_alerts_on_an_empty_answer()
    {
        // Copies every data file except apps.json into a fresh temp directory, so the Phone runs
        // on data without apps and the screen must alert instead of listing.
        var dir = Directory.CreateTempSubdirectory("data").FullName;
        foreach (var file in Directory.GetFiles(ApiServer.DefaultDataDir).Where(f => !f.EndsWith("apps.json")))
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        using var phone = Phone.Start(dir);
        phone.Step("tap:All Apps");
        Assert.Contains("alert: No Data do Display, Please try later | ", Phone.Printed);
    }

    [Fact]
    public void Other_leagues_opens_all_apps_and_rate_app_the_store_page_of_this_app()
    {
        using var phone = Phone.Start();
        phone.Step("tap:Other Leagues");
        Assert.IsType<AllApps>(phone.CurrentPage);
        phone.Step("back");
        phone.Step("tap:Rate App");
        // Rate App must open the store page built from this app's own package name.
        Assert.Contains("browser: https://play.google.com/store/apps/details?id=" + AppInfo.PackageName, Phone.Printed);
    }

    [Fact]
    public void World_goals_lists_the_highlights_newest_first_and_opens_a_game_and_its_video()
    {
        using var phone = Phone.Start();
        phone.Step("tap:World Gols");
        var list = Find<CollectionView>(phone);
        // The list is read only after its ItemsSource has been set.
        Assert.True(phone.WaitUntil(() => list.ItemsSource != null));
        var games = phone.Ui.Invoke(() => ((IEnumerable<cEntityGames.Fixture>)list.ItemsSource).ToList());
        // Games must be ordered by _date descending; the two sequences are compared by idgame
        // only.
        Assert.Equal(games.OrderByDescending(g => g._date).Select(g => g.idgame), games.Select(g => g.idgame));
        // The youtube tap must open the video of the first row, which is the newest game.
        phone.Step("tap:youtube");
        Assert.Contains("browser: " + games[0].Linkvideo, Phone.Printed);

        // Picks a game whose two final goal counts add up to more than one, so its timeline holds
        // several goals.
        var game = games.First(g => g.finalgolosmarcados + g.finalgolossofridos > 1);
        // Games are selected by their date text.
        phone.Step("select:" + game._date);
        var text = phone.Render();
        Assert.Contains(game.homeTeamName + "  " + game.awayTeamName, text);
        // Expects two euro amounts, digits with commas, separated by two spaces, for example
        // 96,000,000€  210,000,000€.
        Assert.Matches(@"[\d,]+€  [\d,]+€", text);
        phone.Step("tap:Summary");
        text = phone.Render();
        Assert.Contains("1 Half", text);
        // The last goal of the timeline carries the final score.
        Assert.Matches(Regex.Escape(game.gameResult) + @" \S+  \d+'", text);

        phone.Step("tap:Statistics");
        phone.Step("tap:1Half");
        // Fetches the first-half statistics (_Parte=1) straight from the API and deserializes
        // them, so the rendered values can be compared with the source; .Result blocks until the
        // answer arrives.
        var json = new HttpClient().GetStringAsync(phone.ApiAddress + "/api/Content/GetGameData?_IdGame=" + game.idgame + "&_Parte=1").Result;
        var half = Newtonsoft.Json.JsonConvert.DeserializeObject<cEntityGameStatistics>(json);
        text = phone.Render();
        Assert.Contains(half._CasaAtaquesGeral + "  " + half._ForaAtaquesGeral, text);
        Assert.Contains(half._CasaPosseGeral + "  " + half._ForaPosseGeral, text);
    }

    [Fact]
    public void World_goals_without_highlights_stops_its_spinner()
    {
        // Builds a data directory in which every game has its video field removed.
        var dir = TestData.WithGames(games =>
        {
            foreach (var game in games)
                game.AsObject().Remove("video");
        });
        using var phone = Phone.Start(dir);
        phone.Step("tap:World Gols");
        // With no highlights, the spinner named ActivityIndicator2 must have stopped.
        Assert.False(phone.Ui.Invoke(() => phone.CurrentPage.FindByName<ActivityIndicator>("ActivityIndicator2").IsRunning));
    }

    [Fact]
    public void World_goals_and_a_games_data_alert_a_failed_request_and_stop_their_spinners()
    {
        using var phone = Phone.Start();
        // With the API stopped, every later request from the app fails.
        phone.Api.StopAsync().GetAwaiter().GetResult();
        phone.Step("tap:World Gols");
        // Pushes a GameStatistic page for game id 1 on top of World Gols, so both pages issue a
        // failing request.
        phone.Ui.Invoke(() => phone.Window.Page.Navigation.PushAsync(new GameStatistic(1)));
        phone.Settle();
        // Each failure raises one alert carrying the exception type; exactly two are expected, one
        // per page.
        Assert.Equal(2, Phone.Printed.Count(l => l.StartsWith("alert: Alert | System.Net.Http.HttpRequestException")));
        // Both the statistics page and, after back, the highlights page must have stopped their
        // spinners.
        Assert.False(phone.Ui.Invoke(() => phone.CurrentPage.FindByName<ActivityIndicator>("ActivityIndicator2").IsRunning));
        phone.Step("back");
        Assert.False(phone.Ui.Invoke(() => phone.CurrentPage.FindByName<ActivityIndicator>("ActivityIndicator2").IsRunning));
    }

    [Fact]
    public void A_game_without_line_ups_shows_only_its_header()
    {
        using var phone = Phone.Start();
        var next = phone.Ui.Invoke(() => ((NextGamesViewmodel)phone.CurrentPage.BindingContext));
        Assert.True(phone.WaitUntil(() => next._ListGames.Count > 0));
        // The test relies on the first game with status 2 having no line-ups.
        var game = phone.Ui.Invoke(() => next._ListGames.First(g => g.status == 2));
        phone.Ui.Invoke(() => phone.Window.Page.Navigation.PushAsync(new GameStatistic(game.idgame)));
        Assert.True(phone.WaitUntil(() => phone.Render().Contains(game.homeTeamName)));
        phone.Step("tap:Summary");
        var text = phone.Render();
        // Without line-ups, neither the euro team values nor the half headers may appear.
        Assert.DoesNotContain("€", text);
        Assert.DoesNotContain("Half", text);
    }

    /// <summary>
    /// Opens a scorers tile and checks its first page: ten rows, the first with name, club and goals.
    /// </summary>
    static ObservableCollection<cEntityPlayer> FirstPage(Phone phone, string tile, Func<object, ObservableCollection<cEntityPlayer>> rows)
    {
        phone.Step("tap:" + tile);
        // rows maps the binding context to its list, because each scorers tile has its own view
        // model type.
        var list = phone.Ui.Invoke(() => rows(phone.CurrentPage.BindingContext));
        Assert.True(phone.WaitUntil(() => list.Count == 10));
        var first = phone.Ui.Invoke(() => list[0]);
        Assert.Contains("- " + first.nome + " | " + first.clube + " | " + first.valor, phone.Render());
        return list;
    }

    [Fact]
    public void Top_scorers_pages_ten_best_first_until_the_last_page()
    {
        using var phone = Phone.Start();
        var list = FirstPage(phone, "Top Scorers", vm => ((TopScorersViewModel)vm).ListViewPlayer);
        var vm = phone.Ui.Invoke(() => (TopScorersViewModel)phone.CurrentPage.BindingContext);
        // Steps more until the view model reports the last page, then checks the whole list.
        while (!phone.Ui.Invoke(() => vm._IsLastRecord))
            phone.Step("more");
        var goals = phone.Ui.Invoke(() => list.Select(p => int.Parse(p.valor)).ToList());
        // More than one page must have loaded, and every page must be full at ten rows.
        Assert.True(goals.Count > 10 && goals.Count % 10 == 0);
        // Goals parsed from valor must stay in descending order across page boundaries.
        Assert.Equal(goals.OrderByDescending(g => g), goals);
        // The page after the last full one is empty: an alert, and paging ends.
        Assert.Contains("alert: Error | No Data", Phone.Printed);
        // One more step after paging has ended must add nothing.
        phone.Step("more");
        Assert.Equal(goals.Count, phone.Ui.Invoke(() => list.Count));
    }

    [Fact]
    public void World_scorers_lists_the_best_of_every_league()
    {
        using var phone = Phone.Start();
        // World Scorers uses TopScorersEuropeVierwModel; the same first-page checks apply.
        FirstPage(phone, "World Scorers", vm => ((TopScorersEuropeVierwModel)vm).ListViewPlayer);
        Assert.Contains("World Scorers", phone.Render());
    }

    [Fact]
    public void Stadiums_back_button_returns()
    {
        using var phone = Phone.Start();
        phone.Ui.Invoke(() => phone.Window.Page.Navigation.PushAsync(new Stadiums()));
        phone.Settle();
        // Tapping the element named setapretaleft must return to MainPage.
        phone.Step("tap:setapretaleft");
        Assert.IsType<MainPage>(phone.CurrentPage);
    }
}
