/*
 * Fetches a list of app entries from an HTTP API when the page is constructed, shows them in a
 * grid while a busy indicator spins, and opens the selected app's store page in an external
 * browser. DoLoadData starts from the constructor without being awaited, so the page appears
 * before the data arrives.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System.Text.Json;
using TornMentEdition.Entities;
using TornMentEdition.Resources.Strings;
using System.Globalization;
using TornMentEdition.Helpers;
namespace TornMentEdition.Forms;

public partial class AllApps : ContentPage
{

    public AllApps()
	{
		InitializeComponent();
        // Runs in the background as async void, so it handles and shows its own exceptions instead
        // of throwing here.
        DoLoadData();

	}

    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        await Navigation.PopAsync();
    }

    private void localadsimage_Clicked(object sender, EventArgs e)
    {

    }

    private async void ListNewsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // SelectionChanged also fires when the selection is cleared, which leaves CurrentSelection
        // empty.
        if (e.CurrentSelection.Count > 0)
        {


            string uribrowser = string.Empty;
            cEntityAppSettings ObjApps = (cEntityAppSettings)e.CurrentSelection[0];

            // A region name such as "US" becomes "us" and is used as the storefront segment of the
            // iOS link.
            string countryCode = RegionInfo.CurrentRegion.Name.ToLower();

            //Android
            if (Device.RuntimePlatform == "Android")
            {

                uribrowser = "https://play.google.com/store/apps/details?id=" + ObjApps.App_Package;

            }
            // iOS
            else if (Device.RuntimePlatform == "iOS")
            {
                uribrowser = "https://itunes.apple.com/" + countryCode + "/app/contractor-action-solution/idYOUR_APP_ID?mt=8";

            }
            await Browser.OpenAsync(uribrowser, BrowserLaunchMode.External);
        }

    }

    private async void DoLoadData()
    {

        try
        {
            ActivityIndicator1.IsRunning = true;
            ActivityIndicator1.IsVisible = true;


            // Holds the indicator on screen for one second before the request starts.
            await Task.Delay(1000);


            using (HttpClient client = new HttpClient())
            {
                string url = UtilsAPI.apilocal + "/api/Content/GetAllLeagues?_Credencials=YOUR_CREDENTIALS";
                     
             
                var jsonString = await client.GetStringAsync(url);

                // Null JSON values are skipped, so those properties keep their defaults; a body of
                // literal null yields a null list.
                List<cEntityAppSettings>? response = Newtonsoft.Json.JsonConvert.DeserializeObject<List<cEntityAppSettings>>(jsonString, new Newtonsoft.Json.JsonSerializerSettings
                {
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore // Ignora valores nulos ao deserializar
                });

                if (response == null)
                {
                    IsBusy = false;

                    await DisplayAlert("No Data do Display, Please try later", "", "OK");
                    return;
                }

                ListNewsGrid.ItemsSource = response;
            }

        }
        catch (Exception x)
        {

            // The full exception text, including its stack trace, is shown to the user.
            string erro = x.ToString();
            await DisplayAlert("Alert", erro, "OK");
        }

        finally
        {

            // Runs after success, the null-response early return or an error, so the indicator is
            // always hidden.
            ActivityIndicator1.IsVisible = false;
            ActivityIndicator1.IsRunning = false;

        }
    }
}
