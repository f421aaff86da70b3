/*
 * Covers the news list, its no-data row, the language choice in Settings and the notifications
 * switch, each through a Phone. The language test shares one home directory between two Phone
 * starts to check that the choice is stored and read back. The no-data test changes the static
 * App._AppLiga and restores it to ELC in finally, so later tests see the usual league.
 */
using TornMentEdition.Entities;
using TornMentEdition.Forms;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class NewsConfigTests
{
    [Fact]
    public void News_shows_the_league_headlines_newest_first_and_a_row_opens_its_link()
    {
        using var phone = Phone.Start();
        phone.Step("tap:News");
        var vm = phone.Ui.Invoke(() => (NewsViewModel)phone.CurrentPage.BindingContext);
        // Rows present together with IsRefreshing false mark a finished load.
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count > 0 && !vm.IsRefreshing));
        var news = phone.Ui.Invoke(() => vm._ListNewsShow.ToList());
        // Only the headlines with the league's search words, newest first, with the weekday.
        Assert.Equal(5, news.Count);
        Assert.All(news, n => Assert.Contains("EFL Championship", n.NewsHeader));
        Assert.Equal(news.OrderByDescending(n => n.NewsDateDateFormat), news);
        // Each row's shown text must begin with its weekday name followed by a space.
        Assert.All(news, n => Assert.StartsWith(n.NewsDateDateFormat.DayOfWeek + " ", n.NewsShow));
        Assert.Equal(DateTime.Today, news[0].NewsDateDateFormat.Date);
        // The header must not contain the publisher's name.
        Assert.DoesNotContain(news[0].NewsPublisher, news[0].NewsHeader);
        // Selecting a headline by a club name in it must open that story's link in the browser.
        phone.Step("select:Millfield United");
        Assert.Contains("browser: https://countysport.example/efl/millfield-manager", Phone.Printed);
    }

    [Fact]
    public void A_feed_with_no_items_gives_the_no_data_row()
    {
        using var phone = Phone.Start();
        // With league PL, the news feed holds no items.
        App._AppLiga = "PL";
        try
        {
            var vm = phone.Ui.Invoke(() =>
            {
                var page = new News();
                phone.Window.Page.Navigation.PushAsync(page);
                return (NewsViewModel)page.BindingContext;
            });
            Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count > 0 && !vm.IsRefreshing));
            var row = Assert.Single(phone.Ui.Invoke(() => vm._ListNewsShow.ToList()));
            // The single row must be flagged HasError and render No Data.
            Assert.True(row.HasError);
            Assert.Contains("No Data", phone.Render());
        }
        finally { App._AppLiga = "ELC"; }
    }

    [Fact]
    public void Settings_marks_the_current_language_and_another_choice_is_stored_and_shown()
    {
        // One temp home directory is reused, so the second Phone reads what the first stored.
        var home = Directory.CreateTempSubdirectory("phone").FullName;
        using (var phone = Phone.Start(home: home))
        {
            phone.Step("tap:Settings");
            var vm = phone.Ui.Invoke(() => (ConfigViewModel)phone.CurrentPage.BindingContext);
            Assert.True(phone.WaitUntil(() => vm._ListLanguages.Count == 8));
            // The chosen language is the row whose ImageSource is escolhido.png.
            var marked = phone.Ui.Invoke(() => vm._ListLanguages.Where(l => l.ImageSource == "escolhido.png").ToList());
            Assert.Equal("en", Assert.Single(marked).Langcode);
            // The marked row must use App._ColorLineTwo as its button colour.
            Assert.Equal(App._ColorLineTwo, marked[0].corbutao);
            phone.Step("select:Portuguese");
            // Choosing Portuguese must set App._AppLang to PT at once and move the mark to pt.
            Assert.Equal("PT", App._AppLang);
            Assert.Equal(new[] { "pt" }, phone.Ui.Invoke(() => vm._ListLanguages.Where(l => l.ImageSource == "escolhido.png").Select(l => l.Langcode)));
            phone.Step("back");
            var text = phone.Render();
            // After back, the start page must show Portuguese labels without ParamReloadApp being
            // set.
            Assert.Contains("Próximos Jogos", text);
            Assert.Contains("Noticias", text);
            Assert.False(App.ParamReloadApp);
        }
        using var next = Phone.Start(home: home);
        // A new Phone on the same home directory must start in PT.
        Assert.Equal("PT", App._AppLang);
    }

    [Fact]
    public void The_switch_reads_off_when_the_permission_is_unknown_and_turning_it_on_asks_first()
    {
        using var phone = Phone.Start();
        phone.Step("tap:Settings");
        // With the permission unknown, the switch must render as off.
        Assert.Contains("notifications: off", phone.Render());
        phone.Step("toggle:notifications");
        Assert.Contains("alert: The App Need to send notification | Would you like to change settings ?", Phone.Printed);
        // Turning the switch on first raises the settings alert, and the switch then reads on.
        Assert.True(phone.Ui.Invoke(() => ((ConfigViewModel)phone.CurrentPage.BindingContext).Switchhasnotifications));
    }
}
