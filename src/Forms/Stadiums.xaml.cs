/*
 * Page showing its XAML layout; its image button pops it off the navigation stack.
 */
namespace TornMentEdition.Forms;

public partial class Stadiums : ContentPage
{

    public Stadiums()
    {
        InitializeComponent();

        Title = "";
    }

    async void ImageButton_Clicked(System.Object sender, System.EventArgs e)
    {
        await Navigation.PopAsync();
    }

}
