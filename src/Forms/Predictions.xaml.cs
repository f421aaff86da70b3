using TornMentEdition.Entities;

namespace TornMentEdition.Forms;

public partial class Predictions : ContentPage
{
	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	public Predictions()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The box button: opens the details of its game.
	/// </summary>
	async private void Details_Clicked(object sender, EventArgs e)
	{
		await Navigation.PushAsync(new PredictionsDetails((Fixture)((Button)sender).BindingContext));
	}
}
