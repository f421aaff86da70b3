/*
 * Pops the page on a button tap and shrinks its header while the collection view is scrolled past
 * its first item, restoring the full header at the top.
 */
using TornMentEdition;

namespace TornMentEdition.Forms;

public partial class TopScorers : ContentPage
{
	/// <summary>
	/// Compact logo width, set once on the first compact scroll to two thirds of the logo's width
	/// then (150 gives 100), and reused afterwards.
	/// </summary>
	double _Imagetopsize;

	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	public TopScorers()
	{
		InitializeComponent();        
	}

	private void ListViewPlayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
	}

	private void OnCollectionViewScrolled(object sender, ItemsViewScrolledEventArgs e)
	{
		// An index of -1 or 0 counts as being at the top.
		if (e.FirstVisibleItemIndex != -1 && e.FirstVisibleItemIndex != 0)
		{
			var size = LogoDetail.Width;
			if (_Imagetopsize == 0)
			{
				_Imagetopsize = size / 3 * 2;
			}           
			TopForm.HeightRequest = 60;
			LogoDetail.HeightRequest = 40;
			LogoDetail.WidthRequest = _Imagetopsize;
			LogoDetail.Margin = new Thickness(0, 0, 30, 0);
			HeaderText.Margin = new Thickness(0, -5, 0, 0);
			HeaderText.FontSize = 16;
			TopLine.IsVisible = true;
		}
		else
		{
			TopForm.HeightRequest = 80;
			// A request of -1 clears the fixed size so layout sizes the logo again.
			LogoDetail.WidthRequest = -1;
			LogoDetail.HeightRequest = -1;
			LogoDetail.Margin = new Thickness(0, 0, 30, 0);
			HeaderText.Margin = new Thickness(0, 0, 0, 0);
			HeaderText.FontSize = 24;
			TopLine.IsVisible = false;
		}

	}
}
