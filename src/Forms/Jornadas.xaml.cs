/*
 * Code-behind for a matchday page that lists seasons and the games of a matchday, using two item
 * templates built in code. The constructor assigns these templates to SeasonsView and GamesView.
 * Each template's LoadDataTemplate builds one row's view tree and binds its controls to item
 * properties by name. Selection changes and the team-of-the-week button use the JornadasViewModel
 * set as BindingContext, and each game row's media button calls back into the page to open the
 * game's video. Two helpers turn a packed ARGB integer into a Color and judge whether a color is
 * light.
 */
using Microsoft.Maui.Controls;
using TornMentEdition.Helpers;
using System.Net.Mail;
using System.Text.Json;
using System.Net.Http.Json;
using System.Net.Http;
using Microsoft.Maui.Graphics;

using TornMentEdition.ConsultasAPI;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using TornMentEdition.ViewModel;
using static TornMentEdition.Entities.cEntityGames;

namespace TornMentEdition.Forms;

public partial class Jornadas : ContentPage
{
    public Jornadas()
    {
        InitializeComponent();
        // The DataTemplate factory runs for each row it creates, so every row gets its own
        // controls and tint behavior.
        SeasonsView.ItemTemplate = new DataTemplate(() => new SeasonItemTemplate().LoadDataTemplate());
        // The page reference must be set before LoadDataTemplate runs, because that method
        // attaches each row's media button to this page's click handler.
        GamesView.ItemTemplate = new DataTemplate(() => new GameItemTemplate { page = this }.LoadDataTemplate());
    }

    private async void BackButton_Clicked(object sender, EventArgs e)
    {
        // Pops this page off the navigation stack, returning to the page that pushed it.
        await Navigation.PopAsync();
    }

    /// <summary>
    /// Scrolls the matchday strip to the selected matchday.
    /// </summary>
    private void Calendar_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        ((JornadasViewModel)BindingContext).onselchangeCommand.Execute(sender);
    }

    /// <summary>
    /// Opens the team of the selected matchday; its back button closes it as a modal page.
    /// </summary>
    private async void TeamOfWeek_Clicked(object sender, EventArgs e)
    {
        var day = ((JornadasViewModel)BindingContext).Dayselected;
        if (day != null)
        {
            // games_season is parsed with int.Parse, which throws FormatException if the text is
            // not a whole number.
            await Navigation.PushModalAsync(new TeamOfWeek(int.Parse(day.games_season), day.games_day));
        }
    }

    /// <summary>
    /// A game row's video button: its CommandParameter is the game, whose video opens in the
    /// browser. Games with no video do nothing.
    /// </summary>
    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        // The button's CommandParameter is bound to the row item itself, so the cast succeeds only
        // when GamesView's items are Fixture objects.
        var game = (Fixture)((ImageButton)sender).CommandParameter;
        if (!string.IsNullOrEmpty(game.Linkvideo))
        {
            // A non-empty link that is not an absolute URI makes the Uri constructor throw.
            await Browser.OpenAsync(new Uri(game.Linkvideo), BrowserLaunchMode.SystemPreferred);
        }
    }


    /// <summary>
    /// Weights the color channels 0.299, 0.587 and 0.114, as in Rec. 601 luma. Pure red gives
    /// 0.299, which counts as dark, and white gives 1.0, which counts as light. A value of exactly
    /// 0.5 returns false.
    /// </summary>
    private bool IsStatusBarLight(Color barColor)
    {
        // Calcule a luminância da cor
        double luminance = 0.299 * barColor.Red + 0.587 * barColor.Green + 0.114 * barColor.Blue;

        // Se a luminância for menor que 0.5, então a cor é escura
        return luminance > 0.5;
    }


    /// <summary>
    /// Reads the int as four bytes from high to low: alpha, red, green, blue. Each byte is scaled
    /// to 0..1 by dividing by 255. For example, an alpha byte of 0x80 gives 128/255 ≈ 0.502.
    /// </summary>
    private Color ConvertColor(int argbColor)
    {
        // Extrai os componentes ARGB do inteiro usando deslocamento de bits e máscaras
        float alpha = ((argbColor >> 24) & 0xFF) / 255f;
        // Masking with 0xFF after the shift drops the sign bits that an arithmetic shift of a
        // negative int carries in.
        float red = ((argbColor >> 16) & 0xFF) / 255f;
        float green = ((argbColor >> 8) & 0xFF) / 255f;
        float blue = (argbColor & 0xFF) / 255f;

        // Cria e retorna o objeto Color com os componentes ARGB
        return new Color(red, green, blue, alpha);
    }


	private sealed partial class SeasonItemTemplate {
		/// <summary>
		/// Builds one season row: a bold label bound to Epoca beside a 40-unit icon, with a 2-unit
		/// separator line underneath.
		/// </summary>
		internal object LoadDataTemplate ()
		{
			var epocaLabel = new Label {
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold,
				FontSize = 14,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.NoWrap,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				TextColor = App._ColorLineOne,
				BackgroundColor = Colors.Transparent,
				Margin = new Thickness (10, 0, 0, 0),
				FontFamily = "uefaBold",
			};
			// Binds to the row item's Epoca property.
			epocaLabel.SetBinding (Label.TextProperty, new Binding ("Epoca"));
			Grid.SetColumn (epocaLabel, 0);
			Grid.SetRow (epocaLabel, 0);

			var tintBehavior = new IconTintColorBehavior ();
			// The icon's tint comes from the item's corbutao property.
			tintBehavior.SetBinding (IconTintColorBehavior.TintColorProperty, new Binding ("corbutao"));

			var image = new Image {
				Aspect = Aspect.AspectFit,
			};
			image.SetBinding (Image.SourceProperty, new Binding ("ImageSource"));
			Grid.SetColumn (image, 1);
			// The icon's row is left unset, so it defaults to row 0 next to the label.
			image.Behaviors.Add (tintBehavior);

			var innerGrid = new Grid {
				Padding = new Thickness (0),
				Margin = new Thickness (0),
				RowDefinitions =
				{
					new RowDefinition {
						// The 40-unit row holds the label and icon; the 2-unit row below it stays
						// empty inside this inner grid.
						Height = new GridLength (40),
					},
					new RowDefinition {
						Height = new GridLength (2),
					},
				},
				ColumnDefinitions =
				{
					new ColumnDefinition {
						Width = GridLength.Star,
					},
					new ColumnDefinition {
						Width = new GridLength (40),
					},
				},
				Children =
				{
					epocaLabel,
					image,
				},
			};

			// The stack fills the star row of the root grid, and the separator sits in the 2-unit
			// row below it.
			var stack = new StackLayout {
				Children =
				{
					innerGrid,
				},
			};
			Grid.SetRow (stack, 0);

			// A 2-unit-high WhiteSmoke strip inset 5 units on each side acts as a divider between
			// seasons.
			var separator = new BoxView {
				BackgroundColor = Colors.WhiteSmoke,
				Margin = new Thickness (5, 0, 5, 0),
			};
			Grid.SetRow (separator, 1);

			var root = new Grid {
				Padding = new Thickness (2),
				Margin = new Thickness (0, 0, 0, 0),
				RowDefinitions =
				{
					new RowDefinition {
						Height = GridLength.Star,
					},
					new RowDefinition {
						Height = new GridLength (2),
					},
				},
				ColumnDefinitions =
				{
					new ColumnDefinition {
						Width = GridLength.Star,
					},
				},
				Children =
				{
					stack,
					separator,
				},
			};

			var commonStates = new VisualStateGroup {
				Name = "CommonStates",
			};
			commonStates.States.Add (new VisualState {
				Name = "Normal",
			});
			var selectedState = new VisualState {
				Name = "Selected",
			};
			// A selected season row keeps a transparent background instead of the list's selection
			// highlight.
			selectedState.Setters.Add (new Setter {
				Property = VisualElement.BackgroundColorProperty,
				Value = Colors.Transparent,
			});
			commonStates.States.Add (selectedState);
			VisualStateManager.GetVisualStateGroups (root).Add (commonStates);

			return root;
		}
	}

	private sealed partial class GameItemTemplate
	{
		/// <summary>
		/// Set by the page's constructor; used to attach the media button's Clicked handler.
		/// </summary>
		internal Jornadas page;

		/// <summary>
		/// Builds one game row 75 units high. Date and time sit on the left, then the two team
		/// logos, names and goal counts on two 35-unit lines, and a media button on the right
		/// spanning both lines.
		/// </summary>
		internal object LoadDataTemplate()
		{
			var itemGrid = new Grid
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0, 0, 0, 0)
			};
			itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(75) });
			itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			var commonStates = new VisualStateGroup { Name = "CommonStates" };
			commonStates.States.Add(new VisualState { Name = "Normal" });
			var selectedState = new VisualState { Name = "Selected" };
			// A selected game row turns LightSkyBlue.
			selectedState.Setters.Add(new Setter
			{
				Property = VisualElement.BackgroundColorProperty,
				Value = Colors.LightSkyBlue
			});
			commonStates.States.Add(selectedState);
			VisualStateManager.GetVisualStateGroups(itemGrid).Add(commonStates);

			var stack = new StackLayout();
			Grid.SetRow(stack, 0);

			var matchGrid = new Grid
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0)
			};
			// Five columns: 50 fixed, then star, 5-star and star, then 100 fixed. For a 500-unit
			// width, the 350 left after the fixed columns splits 1:5:1 into 50, 250 and 50.
			matchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
			matchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			matchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			matchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			matchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
			matchGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
			matchGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });

			var background = new BoxView();
			Grid.SetColumn(background, 0);
			// The spans exceed the grid's columns and rows so the background covers the whole
			// match grid. Its color comes from the item's cBgColor.
			Grid.SetColumnSpan(background, 6);
			Grid.SetRowSpan(background, 3);
			background.SetBinding(BoxView.ColorProperty, "cBgColor");
			background.Margin = new Thickness(5, 0, 5, 0);
			matchGrid.Children.Add(background);

			var dateLabel = new Label();
			Grid.SetColumn(dateLabel, 0);
			Grid.SetRow(dateLabel, 0);
			dateLabel.FontFamily = "uefaMedium";
			dateLabel.SetBinding(Label.TextProperty, "_date");
			dateLabel.TextColor = App._ColorLineTwo;
			dateLabel.FontSize = 12;
			dateLabel.FontAttributes = FontAttributes.None;
			dateLabel.HorizontalTextAlignment = TextAlignment.Start;
			dateLabel.Margin = new Thickness(10, 5, 0, 0);
			matchGrid.Children.Add(dateLabel);

			var timeLabel = new Label();
			Grid.SetColumn(timeLabel, 0);
			Grid.SetRow(timeLabel, 1);
			timeLabel.FontFamily = "uefaMedium";
			timeLabel.SetBinding(Label.TextProperty, "_time");
			timeLabel.TextColor = App._ColorLineOne;
			timeLabel.FontSize = 12;
			timeLabel.FontAttributes = FontAttributes.None;
			timeLabel.HorizontalTextAlignment = TextAlignment.Start;
			// The negative top margin pulls the time up toward the date above it.
			timeLabel.Margin = new Thickness(10, -10, 0, 0);
			matchGrid.Children.Add(timeLabel);

			var homeLogo = new Image();
			Grid.SetColumn(homeLogo, 1);
			Grid.SetRow(homeLogo, 0);
			// Home team data sits in row 0 and away team data in row 1, for both logos and names.
			homeLogo.SetBinding(Image.SourceProperty, "homeTeamName_Logo");
			homeLogo.Margin = new Thickness(0, 3, 0, 0);
			matchGrid.Children.Add(homeLogo);

			var awayLogo = new Image();
			Grid.SetColumn(awayLogo, 1);
			Grid.SetRow(awayLogo, 1);
			awayLogo.SetBinding(Image.SourceProperty, "awayTeamName_Logo");
			awayLogo.Margin = new Thickness(0, 3, 0, 0);
			matchGrid.Children.Add(awayLogo);

			var homeName = new Label();
			Grid.SetColumn(homeName, 2);
			Grid.SetRow(homeName, 0);
			homeName.SetBinding(Label.TextProperty, "homeTeamName");
			homeName.FontFamily = "uefaBold";
			homeName.TextColor = App._ColorLineOne;
			// Team names use the platform's default named font size rather than a fixed 12.
			homeName.FontSize = Device.GetNamedSize(NamedSize.Default, homeName.GetType());
			homeName.FontAttributes = FontAttributes.None;
			homeName.Margin = new Thickness(0, 5, 0, 0);
			homeName.HorizontalTextAlignment = TextAlignment.Start;
			matchGrid.Children.Add(homeName);

			var awayName = new Label();
			Grid.SetColumn(awayName, 2);
			Grid.SetRow(awayName, 1);
			awayName.SetBinding(Label.TextProperty, "awayTeamName");
			awayName.FontFamily = "uefaBold";
			awayName.TextColor = App._ColorLineOne;
			awayName.FontSize = Device.GetNamedSize(NamedSize.Default, awayName.GetType());
			awayName.FontAttributes = FontAttributes.None;
			awayName.Margin = new Thickness(0, 5, 0, 0);
			awayName.HorizontalTextAlignment = TextAlignment.Start;
			matchGrid.Children.Add(awayName);

			var goalsScored = new Label();
			Grid.SetColumn(goalsScored, 3);
			Grid.SetRow(goalsScored, 0);
			// Row 0 shows finalgolosmarcados and row 1 shows finalgolossofridos, in line with the
			// home and away names.
			goalsScored.SetBinding(Label.TextProperty, "finalgolosmarcados");
			goalsScored.FontFamily = "uefaMedium";
			goalsScored.TextColor = App._ColorLineOne;
			goalsScored.FontSize = 12;
			goalsScored.FontAttributes = FontAttributes.None;
			goalsScored.Margin = new Thickness(0, 5, 0, 0);
			goalsScored.HorizontalTextAlignment = TextAlignment.Center;
			matchGrid.Children.Add(goalsScored);

			var goalsConceded = new Label();
			Grid.SetColumn(goalsConceded, 3);
			Grid.SetRow(goalsConceded, 1);
			goalsConceded.SetBinding(Label.TextProperty, "finalgolossofridos");
			goalsConceded.FontFamily = "uefaMedium";
			goalsConceded.TextColor = App._ColorLineOne;
			goalsConceded.FontSize = 12;
			goalsConceded.FontAttributes = FontAttributes.None;
			goalsConceded.Margin = new Thickness(0, 5, 0, 0);
			goalsConceded.HorizontalTextAlignment = TextAlignment.Center;
			matchGrid.Children.Add(goalsConceded);

			var mediaButton = new ImageButton();
			// The button's image comes from Linkfotovideo, while the link it opens is read from
			// Linkvideo in ImageButton_Clicked.
			mediaButton.SetBinding(ImageButton.SourceProperty, "Linkfotovideo");
			Grid.SetColumn(mediaButton, 4);
			Grid.SetRow(mediaButton, 0);
			Grid.SetRowSpan(mediaButton, 2);
			// Every row's button shares the page's handler; the row item reaches it through
			// CommandParameter.
			mediaButton.Clicked += page.ImageButton_Clicked;
			mediaButton.BackgroundColor = Colors.Transparent;
			mediaButton.Aspect = Aspect.AspectFit;
			// The "." path binds the parameter to the row item itself.
			mediaButton.SetBinding(ImageButton.CommandParameterProperty, ".");
			mediaButton.Margin = new Thickness(0, 6, 0, 6);
			matchGrid.Children.Add(mediaButton);

			stack.Children.Add(matchGrid);
			itemGrid.Children.Add(stack);
			return itemGrid;
		}
	}
}
