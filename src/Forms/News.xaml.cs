/*
 * Shows the news list, loading it when the page is built, and opens a tapped item's link in the
 * system browser.
 */
using TornMentEdition.Entities;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Forms;

public partial class News : ContentPage
{
	public News()
	{
		InitializeComponent();
		// LoadCommand does nothing until isGoRun has been called.
		var vm = (NewsViewModel)BindingContext;
		vm.isGoRun();
		vm.LoadCommand.Execute(null);
	}

	async private void ImageButton_Clicked(object sender, EventArgs e)
	{
		await Navigation.PopAsync();
	}

	private async void ListNews_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		// The selection is cleared after the browser call returns, so the same item can be tapped
		// again.
		if (e.CurrentSelection.Count > 0)
		{
			var news = (cEntityNews)e.CurrentSelection[0];
			// Error rows have no link.
			if (!string.IsNullOrEmpty(news.NewsLink))
			{
				// new Uri throws on a link that is not a well-formed absolute URI.
				await Browser.OpenAsync(new Uri(news.NewsLink), BrowserLaunchMode.SystemPreferred);
			}
			((CollectionView)sender).SelectedItem = null;
		}
	}
}
