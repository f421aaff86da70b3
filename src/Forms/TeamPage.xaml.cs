using TornMentEdition.Entities;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Forms;

public partial class TeamPage : ContentPage
{
	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	/// <summary>
	/// The squad of team; its name, crest and value come from the argument.
	/// </summary>
	public TeamPage(cEntityTeams team)
	{
		InitializeComponent();
		var vm = (TeamPlayersViewModel)BindingContext;
		TeamName.Text = team.team_name;
		TeamValue.Text = team.team_value;
		vm._Emblema = team.team_big_logo;
		vm._Club = team.team_id;
		vm.LoadCommand.Execute(null);
	}
}
