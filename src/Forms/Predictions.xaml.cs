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
}
