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
            case 25:
                await Navigation.PushAsync(new Jornadas());
                break;
            case 3:
                await Navigation.PushAsync(new TopScorers());
                break;
        }
    }
}
