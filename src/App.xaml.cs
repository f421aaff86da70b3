/*
 * Starts the app: loads its XAML, runs cChangeEnviroment.Dochange, and only then sets MainPage to
 * a NavigationPage wrapping MainPage.
 */
using System.Text.Json;
using TornMentEdition.Classes;



namespace TornMentEdition;

public partial class App : Application
{
	public App()
    {
		InitializeComponent();
		cChangeEnviroment objenv = new();
		objenv.Dochange();
		MainPage = new NavigationPage(new MainPage());
    }



}
