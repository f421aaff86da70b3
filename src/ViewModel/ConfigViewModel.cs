using TornMentEdition.Entities;
using TornMentEdition.Resources.Strings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Globalization;
using TornMentEdition.Classes;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using TornMentEdition.Models;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
    internal partial class ConfigViewModel : ObservableObject

    {

        /// <summary>
        /// The entry the user has just tapped; ChangeSelected compares it with OldselectedItem to
        /// tell whether the language changed.
        /// </summary>
        [ObservableProperty]
        public cEntityConfigLanguage selectedItem;
        /// <summary>
        /// The entry currently marked as chosen; LoadData sets it to the entry whose Langcode
        /// matches App._AppLang, and ChangeSelected moves it to SelectedItem after saving.
        /// </summary>
        [ObservableProperty]
        public cEntityConfigLanguage oldselectedItem;
        [ObservableProperty]
        public bool switchhasnotifications;
        /// <summary>
        /// Language code sent to the languages API as _Language, taken from App._AppLang at
        /// construction.
        /// </summary>
        public string _Language { get; set; }
        public string _ImageSource { get; set; }
        public ObservableCollection<cEntityConfigLanguage> _ListLanguages { get; set; } = new ObservableCollection<cEntityConfigLanguage>();

        public ConfigViewModel()
        {

            _Language = App._AppLang;

            Switchhasnotifications = false;
            cMessages _cMensagens = new cMessages();
            // Waits synchronously on the permission check so the switch shows the granted state
            // before LoadData runs.
            if (_cMensagens.CheckAndRequestNotificationPermission().Result == Microsoft.Maui.ApplicationModel.PermissionStatus.Granted)
            {

                Switchhasnotifications = true;
            }
            else
            {
                Switchhasnotifications = false;
            }
          
            LoadData();
        }

        // Command
        [RelayCommand]
        public async Task changeswitch(object _MyObj)
        { 
            // The command parameter must be the Switch itself; any other object makes this cast
            // throw.
            Microsoft.Maui.Controls.Switch _MySwith = (Microsoft.Maui.Controls.Switch)_MyObj;
           
            // Turning the switch on asks the user first; a "No" answer turns the switch back off
            // so the view and the property agree.
            if (_MySwith.IsToggled)
            {
                Switchhasnotifications = true;
                var _MyResult = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("The App Need to send notification", "Would you like to change settings ?", "Yes", "No");
                if (_MyResult == true)
                {
                    cMessages _cMensagens = new cMessages();
                    await _cMensagens.RequestNotificationPermission();
                    return;
                }
                else
                {
                    Switchhasnotifications = false;
                    _MySwith.IsToggled = false;
                    return;
                }
               
            }
            // Reached only when the switch is off; the permission request still runs.
            cMessages _cMensagens2 = new cMessages();
            await _cMensagens2.RequestNotificationPermission();
        }

        // Command
        [RelayCommand]
        public async Task ChangeSelected()
        {
            
           // Reference comparison, so tapping the already chosen entry does nothing.
           // OldselectedItem must be non-null here, which holds once LoadData found an entry
           // matching App._AppLang.
           if (SelectedItem != OldselectedItem)
            {
                OldselectedItem.ImageSource = "quadrado.png";
                OldselectedItem.corbutao = Color.FromArgb("#00FFFFFF");
                SelectedItem.ImageSource = "escolhido.png";
                SelectedItem.corbutao = App._ColorLineTwo;
                // Later AppResources lookups use the new culture; App._AppLang is kept upper-case,
                // matching LoadData's case-insensitive comparison.
                AppResources.Culture = new CultureInfo(SelectedItem.Langcode);
                App._AppLang = SelectedItem.Langcode.ToUpper();
                App.ParamReloadApp = true;
                EntityLanguageTable _NewLanguage = new EntityLanguageTable();
                _NewLanguage.LangId = SelectedItem.Langcode;
                // The delete must finish before the insert, otherwise the new row would be removed
                // with the old ones; in this order the table ends up holding only the new
                // language.
                await Task.Run(() =>
                {
                    return DeleteLanguage();
                });
                await Task.Run(() =>
                {
                    return InsertLanguage(_NewLanguage);
                });
                OldselectedItem = SelectedItem;
            }
          
        }

        /// <summary>
        /// Returns true when the database holds a row keyed by _Lang, false when GetItemAsync
        /// yields null.
        /// </summary>
        private async Task<bool> FindLanguage(string _Lang)
        {
            bool _Return = false;
            TodoItemDatabase _Favorites = new TodoItemDatabase();
            EntityLanguageTable _Result = await Task.Run(() =>
            {
                return _Favorites.GetItemAsync(_Lang);
            });

            if (_Result != null)
            {
                _Return = true;
            }
            return _Return;
        }

        private async Task DeleteLanguage()
        {
            TodoItemDatabase _Favorites = new TodoItemDatabase();
            List<EntityLanguageTable> _Result = await Task.Run(() =>
            {
                return _Favorites.GetItemsAsync();
            });
            foreach (EntityLanguageTable _MyItem in _Result)
            {
                // Each row is deleted through a fresh entity carrying only its LangId, so deletion
                // goes by that key.
                EntityLanguageTable _Delete = new EntityLanguageTable();
                _Delete.LangId = _MyItem.LangId;
                await Task.Run(() =>
                {
                    return _Favorites.DeleteItemAsync(_Delete);
                });
            }
        }

        private async Task InsertLanguage(EntityLanguageTable _Lang)
        {
            try
            {
                TodoItemDatabase _Favorites = new TodoItemDatabase();
                await Task.Run(() =>
                {
                    return _Favorites.SaveItemAsync(_Lang);
                });
            }
            catch (Exception ex)
            {
                // ChangeSelected runs this through Task.Run, off the UI thread, so the alert goes
                // through the page's dispatcher.
                var page = Microsoft.Maui.Controls.Application.Current.MainPage;
                await page.Dispatcher.DispatchAsync(() => page.DisplayAlert("Error", ex.ToString(), "Next !"));
            }
        }

        private async void LoadData()
        {
            // Cleared first so a repeated call does not append duplicates to the bound list.
            _ListLanguages.Clear();
            try
            {
                using (var client = new HttpClient())
                {
                    string url = UtilsAPI.apilocal + "/api/Report/GetAppLanguages?_Language=" + _Language;
                    var _Json = await client.GetStringAsync(url);
                    // Null JSON values are ignored, leaving the entity's defaults in place.
                    var _Languages = JsonConvert.DeserializeObject<List<cEntityConfigLanguage>>(_Json, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                    });

                    for (int I = 0; I < _Languages.Count(); I++)
                    {
                        cEntityConfigLanguage _MyData = _Languages[I];
                        _MyData.ImageSource = "quadrado.png";
                        _MyData.corbutao = Color.FromArgb("#00FFFFFF");
                        // Case-insensitive match, e.g. "en" from the API matches "EN" stored in
                        // App._AppLang.
                        if (_Languages[I].Langcode.ToUpper() == App._AppLang.ToUpper())
                        {
                            _MyData.ImageSource = "escolhido.png";
                            _MyData.corbutao = App._ColorLineTwo;
                            // Sets the backing field directly, so no property-changed notification
                            // is raised for OldselectedItem.
                            oldselectedItem = _MyData;
                        }
                        _ListLanguages.Add(_MyData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any download or parsing failure is swallowed, leaving the list empty or partly
                // filled.
                ex.ToString();
            }
        }

    }
}
