using TornMentEdition.Entities;
using TornMentEdition.Forms;

namespace TornMentEdition;

public partial class MainPage : ContentPage
{
    public MainPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Opens the screen of the tapped menu tile, by its id.
    /// </summary>
    async void Tile_Tapped(object sender, TappedEventArgs e)
    {
        var tile = (cEntityBanner)((BindableObject)sender).BindingContext;
        switch (tile.cId)
        {
            case 3:
                await Navigation.PushAsync(new TopScorers());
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
                await Browser.OpenAsync("https://play.google.com/store/apps/details?id=" + AppInfo.PackageName, BrowserLaunchMode.External);
                break;
        }
    }
}
