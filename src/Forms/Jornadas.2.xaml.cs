using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace TornMentEdition.Forms;

public partial class Jornadas : ContentPage {

	private sealed partial class ga {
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
			// A renamed Epoca property leaves the label blank, with no error.
			epocaLabel.SetBinding (Label.TextProperty, new Binding ("Epoca"));
			Grid.SetColumn (epocaLabel, 0);
			Grid.SetRow (epocaLabel, 0);

			var tintBehavior = new IconTintColorBehavior ();
			// Each item's corbutao value sets its own icon tint.
			tintBehavior.SetBinding (IconTintColorBehavior.TintColorProperty, new Binding ("corbutao"));

			var image = new Image {
				Aspect = Aspect.AspectFit,
			};
			image.SetBinding (Image.SourceProperty, new Binding ("ImageSource"));
			Grid.SetColumn (image, 1);
			image.Behaviors.Add (tintBehavior);

			var innerGrid = new Grid {
				Padding = new Thickness (0),
				Margin = new Thickness (0),
				RowDefinitions =
				{
					new RowDefinition {
						// This 40-unit height matches the 40-unit icon column, giving the icon a
						// square cell.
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

			var stack = new StackLayout {
				Children =
				{
					innerGrid,
				},
			};
			Grid.SetRow (stack, 0);

			var separator = new BoxView {
				BackgroundColor = Colors.WhiteSmoke,
				Margin = new Thickness (5, 0, 5, 0),
			};
			// Row 1 of the root is 2 units high, so the separator draws as a 2-unit line below the
			// content.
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
			selectedState.Setters.Add (new Setter {
				Property = VisualElement.BackgroundColorProperty,
				Value = Colors.Transparent,
			});
			commonStates.States.Add (selectedState);
			// The Selected setter swaps the selection highlight for a transparent background; it
			// only works because the group is attached to the template root.
			VisualStateManager.GetVisualStateGroups (root).Add (commonStates);

			return root;
		}
	}
}
