using TornMentEdition.ViewModel;

namespace TornMentEdition.Forms;

public partial class Config : ContentPage
{
	public Config()
	{
		InitializeComponent();
	}

	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	private void Switch_Toggled(object sender, ToggledEventArgs e)
	{
		// The command casts its parameter to the Switch itself.
		((ConfigViewModel)BindingContext).changeswitchCommand.Execute(sender);
	}
}
