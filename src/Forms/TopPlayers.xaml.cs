using TornMentEdition.Entities;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Forms;

public partial class TopPlayers : ContentPage
{
	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	public TopPlayers()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The picked season becomes _Epoca; raising _Isbusy1 afterwards starts the load through the
	/// RefreshView's command, once.
	/// </summary>
	private void Season_Changed(object sender, EventArgs e)
	{
		var vm = (TopPlayersViewModel)BindingContext;
		vm._Epoca = int.Parse(((cEntityAvalilableSeasons)((Picker)sender).SelectedItem).season);
		vm._Isbusy1 = true;
	}

	private void Position_Clicked(object sender, EventArgs e)
	{
		var vm = (TopPlayersViewModel)BindingContext;
		vm._Position = (string)((Button)sender).CommandParameter;
		vm._Isbusy1 = true;
	}
}
