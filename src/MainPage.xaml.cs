/*
 * Home page: it reloads its content after a language change and routes each menu tile tap, by the
 * tile's cId, to a screen or to the store listing.
 */
using TornMentEdition.Entities;
using TornMentEdition.Forms;
using TornMentEdition.ViewModel;

namespace TornMentEdition;

public partial class MainPage : ContentPage
{
    public MainPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// After a language change (App.ParamReloadApp), reloads the header and tiles in the new language.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (App.ParamReloadApp)
        {
            // The flag is cleared first, so the reload runs once per language change and not on
            // every return to this page.
            App.ParamReloadApp = false;
            ((NextGamesViewmodel)BindingContext).IsRefreshing = true;
        }
    }

    /// <summary>
    /// Opens the screen of the tapped menu tile, by its id.
    /// </summary>
    async void Tile_Tapped(object sender, TappedEventArgs e)
    {
        // The sender's binding context must be a cEntityBanner; a tile whose cId has no case falls
        // through the switch and does nothing.
        var tile = (cEntityBanner)((BindableObject)sender).BindingContext;
        switch (tile.cId)
        {
            // Ids 2 and 99 open the same screen, as do 55 and 35.
            case 2:
            case 99:
                // Zero team ids and an empty other mean no highlighted rows and the non-MLS table
                // of the app's current league.
                await Navigation.PushAsync(new Classification(App._AppLiga, 0, 0, ""));
                break;
            case 25:
                await Navigation.PushAsync(new Jornadas());
                break;
            case 3:
                await Navigation.PushAsync(new TopScorers());
                break;
            case 52:
                await Navigation.PushAsync(new Predictions());
                break;
            case 4:
                await Navigation.PushAsync(new News());
                break;
            case 95:
                await Navigation.PushAsync(new Config());
                break;
            case 5:
                await Navigation.PushAsync(new TopPlayers());
                break;
            case 10:
                await Navigation.PushAsync(new PlayersDatabase());
                break;
            case 55:
            case 35:
                await Navigation.PushAsync(new AllApps());
                break;
            case 30:
                await Navigation.PushAsync(new AllGoals());
                break;
            case 51:
                await Navigation.PushAsync(new TopScorersEurope());
                break;
            case 97:
                // Opens this app's store page outside the app, addressed by its package name.
                await Browser.OpenAsync("https://play.google.com/store/apps/details?id=" + AppInfo.PackageName, BrowserLaunchMode.External);
                break;
        }
    }
}
