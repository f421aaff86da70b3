using TornMentEdition.Entities;
using TornMentEdition.Forms;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TornMentEdition.Tests;

public class AppTests
{
    [Fact]
    public void A_page_loads_its_xaml_with_its_resource_text()
    {
        using var phone = Phone.Start();
        // Render runs inside the same Invoke, and Invoke on the UI thread calls its function
        // directly, so the pushed page is read without waiting for a Settle.
        var text = phone.Ui.Invoke(() =>
        {
            phone.Window.Page.Navigation.PushAsync(new Stadiums());
            return phone.Render();
        });
        Assert.Contains("Estadios", text);
    }

    [Fact]
    public void The_start_shows_the_header_the_tiles_and_the_next_games()
    {
        using var phone = Phone.Start();
        var page = Assert.IsType<MainPage>(phone.CurrentPage);
        var vm = phone.Ui.Invoke(() => (NextGamesViewmodel)page.BindingContext);
        // The games load asynchronously after start, so the test polls on the UI thread until the
        // first page of 10 is in.
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 10));
        var tiles = phone.Ui.Invoke(() => vm.bannerList.Select(b => (int)b.cId).ToList());
        Assert.Equal(new[] { 4, 55, 25, 2, 98, 99, 3, 5, 10, 100, 30, 51, 35, 52, 101, 97, 95 }, tiles);
        var text = phone.Render();
        Assert.Contains("Next Games", text);
        // Today's games first, oldest first, with the weekday and the status.
        var today = DateTime.Today.ToString("yyyy-MM-dd") + " " + DateTime.Today.DayOfWeek;
        // The date text starts with today in yyyy-MM-dd form, followed by the weekday name from
        // the en-US culture that Start sets.
        Assert.StartsWith(today, phone.Ui.Invoke(() => vm._ListGames[0]._date));
        Assert.Contains("Schedule", text);
    }

    [Fact]
    public void More_appends_the_next_page_and_the_last_page_ends_paging()
    {
        using var phone = Phone.Start();
        var vm = phone.Ui.Invoke(() => (NextGamesViewmodel)phone.CurrentPage.BindingContext);
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 10));
        // "more" fires the list's remaining-items threshold; the test expects 10 + 5 = 15 games,
        // with paging then marked finished.
        phone.Step("more");
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 15));
        Assert.True(phone.Ui.Invoke(() => vm._IsLastRecord));
        var ids = phone.Ui.Invoke(() => vm._ListGames.Select(g => g.idgame).ToList());
        // Appending a page must not repeat games that are already in the list.
        Assert.Equal(ids.Count, ids.Distinct().Count());
        // A full refresh opens paging again.
        phone.Step("refresh");
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 10));
        phone.Step("more");
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 15));
    }

    [Fact]
    public void A_failed_load_shows_its_error_in_the_list()
    {
        using var phone = Phone.Start();
        var vm = phone.Ui.Invoke(() => (NextGamesViewmodel)phone.CurrentPage.BindingContext);
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 10));
        // With the API stopped, the refresh request fails, and the list is expected to hold one
        // error row.
        phone.Api.StopAsync().GetAwaiter().GetResult();
        phone.Step("refresh");
        Assert.Equal("Erro", phone.Ui.Invoke(() => vm._ListGames.Single().homeTeamName));
    }

    [Fact]
    public void Selecting_a_card_opens_its_box_and_again_closes_it()
    {
        using var phone = Phone.Start();
        var vm = phone.Ui.Invoke(() => (NextGamesViewmodel)phone.CurrentPage.BindingContext);
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 10));
        var game = phone.Ui.Invoke(() => vm._ListGames[1]);
        // Select finds the card whose row text contains the home team name; selecting the same
        // card again closes its box.
        phone.Step("select:" + game.homeTeamName);
        Assert.True(phone.Ui.Invoke(() => game.BoxisVisible));
        Assert.Contains("Odds & Stats", phone.Render());
        phone.Step("select:" + game.homeTeamName);
        Assert.False(phone.Ui.Invoke(() => game.BoxisVisible));
    }

    /// <summary>
    /// Starts the phone once, which stores its own language, then stores lang in its place.
    /// </summary>
    static string HomeWithLanguage(string lang)
    {
        var home = Directory.CreateTempSubdirectory("phone").FullName;
        // The first phone is disposed before the database is opened. Its stored language is EN
        // because Start sets the en-US culture.
        using (var first = Phone.Start(home: home))
            Assert.Equal("EN", App._AppLang);
        // The database lives under home/data, the folder that PhoneFileSystem uses as
        // AppDataDirectory.
        var db = new SQLite.SQLiteConnection(Path.Combine(home, "data", Constants.DatabaseFilename));
        db.Execute("UPDATE EntityLanguageTable SET LangId = ?", lang);
        db.Close();
        return home;
    }

    [Fact]
    public void The_language_is_stored_on_the_first_start_and_taken_on_the_next()
    {
        // The stored row wins over the phone's own language on the next start.
        using var next = Phone.Start(home: HomeWithLanguage("pt"));
        Assert.Equal("PT", App._AppLang);
        Assert.Contains("Próximos Jogos", next.Render());
    }

    [Fact]
    public void In_german_a_scheduled_game_is_labelled_scheduled()
    {
        using var phone = Phone.Start(home: HomeWithLanguage("de"));
        var vm = phone.Ui.Invoke(() => (NextGamesViewmodel)phone.CurrentPage.BindingContext);
        Assert.True(phone.WaitUntil(() => vm._ListGames.Count == 10));
        // A game with status 2 is expected to carry the German label.
        Assert.Equal("GEPLANT", phone.Ui.Invoke(() => vm._ListGames.First(g => g.status == 2).gameBet));
    }
}
