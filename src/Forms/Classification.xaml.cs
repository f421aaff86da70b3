using TornMentEdition.Entities;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Forms;

public partial class Classification : ContentPage
{
	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	/// <summary>
	/// The table of liga; team1 and team2 are highlighted; a non-empty other is read as the MLS
	/// league.
	/// </summary>
	public Classification(string liga, int team1, int team2, string other)
	{
		InitializeComponent();
		var vm = (ClassificationViewModel)BindingContext;
		vm._Liga = liga;
		vm._Team1 = team1;
		vm._Team2 = team2;
		vm._Liga2 = other;
		vm.LoadCommand.Execute(null);
	}

	/// <summary>
	/// Opens the squad of the tapped row's team.
	/// </summary>
	private async void ListViewPlayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (e.CurrentSelection.Count > 0)
		{
			var row = (Tables)e.CurrentSelection[0];
			((CollectionView)sender).SelectedItem = null;
			cEntityTeams team = new cEntityTeams();
			team.team_id = row.team.id;
			team.team_name = row.team.name;
			team.team_big_logo = row.team.crestUrl;
			await Navigation.PushAsync(new TeamPage(team));
		}
	}
}
