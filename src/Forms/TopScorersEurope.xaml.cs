/*
 * Shows a page heading chosen by App._AppLang and returns to the previous page when its image
 * button is clicked.
 */
using TornMentEdition.Entities;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Forms;

public partial class TopScorersEurope : ContentPage
{
	public TopScorersEurope()
	{
		InitializeComponent();

		// Each check is an exact, case-sensitive match on the language code, so any code not
		// listed keeps the heading text set in the XAML.
		if (App._AppLang == "PT")
		{
			_TextForm.Text = "Mundo Marcadores";
		}
		else if (App._AppLang == "ES")
		{
			_TextForm.Text = "Goleadores Mundo";
		}
		else if (App._AppLang == "EN")
		{
			_TextForm.Text = "World Scorers";
		}
		else if (App._AppLang == "FR")
		{
			_TextForm.Text = "Classement des Buteurs";
		}
		else if (App._AppLang == "DE")
		{
			_TextForm.Text = "Torschützenliste Euro";
		}
		else if (App._AppLang == "BR")
		{
         _TextForm.Text = "Mundo Artilharia";
		}
		else if (App._AppLang == "IT")
		{
			_TextForm.Text = "Marcatori Mundo";
		}
		else if (App._AppLang == "TR")
		{
			_TextForm.Text = "Dünyanın En İyi Golcüleri";
		}

		// The colour is applied for every language, including codes that matched no branch.
		_TextForm.TextColor = App._ColorLineOne;

   }

	private async void ImageButton_Clicked(object sender, EventArgs e)
	{
		// Removes this page from the navigation stack.
		await Navigation.PopAsync();
	}
}
