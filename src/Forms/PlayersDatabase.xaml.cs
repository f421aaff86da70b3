/*
 * Page whose back button pops it off the navigation stack.
 */
namespace TornMentEdition.Forms;

public partial class PlayersDatabase : ContentPage
{
	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	public PlayersDatabase()
	{
		InitializeComponent();
	}
}
