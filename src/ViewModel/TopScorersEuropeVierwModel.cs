/*
 * Pages a top-scorers list from a web API into an observable collection for binding. Setting
 * _Isbusy1 to true while a PropertyChanged handler is attached starts a fetch, so StartAll and
 * NextLoad request loads only by flipping that flag. LoadTopScorers appends one page, advances the
 * page counter, and marks the end when a page is short. Its finally block clears the flags, and
 * _IsRunning keeps a second fetch from overlapping.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using TornMentEdition.Entities;
using Microsoft.Maui.Controls;
using System.Data.Common;
using Microsoft.Maui;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Net.Http.Json;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
	[ObservableObject]
	public partial class TopScorersEuropeVierwModel
	{
		bool _isbusy1;
		public bool _Isbusy1
		{
			get => _isbusy1;

			set
			{
				_isbusy1 = value;
				RaisePropertyChanged(nameof(_Isbusy1));
			}
		}
		bool _isloading;
		public bool _IsLoading
		{
			get => _isloading;

			set
			{
				_isloading = value;
				RaisePropertyChanged(nameof(_IsLoading));
			}
		}
		public ObservableCollection<cEntityPlayer> ListViewPlayer { get; set; } = new ObservableCollection<cEntityPlayer>();
		string _liga;
		public string _Liga
		{
			get => _liga;

			set
			{
				_liga = value;
				RaisePropertyChanged(nameof(_Liga));
			}
		}

		public int _LastGameId = 0;

		public bool _LoadNext = false;
		public bool _IsLastRecord = false;
		public string _LastValId = "0";
		public ICommand LoadCommand { private set; get; }
		[RelayCommand]
		public void NextLoad()
		{
			// Once the last page has been seen, further next-page requests do nothing until
			// StartAll resets the paging state.
			if (_IsLastRecord == true)
			{
				return;
			}

			_LoadNext = true;
			_Isbusy1 = true;
		}
		bool _isrunning;
		public bool _IsRunning
		{
			get => _isrunning;

			set
			{
				_isrunning = value;
				OnPropertyChanged(nameof(_IsRunning));

			}
		}
		protected void RaisePropertyChanged(string propertyName)
		{

			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				// The load fires only inside the null check, so it needs a subscriber; setting the
				// flag to false raises the event without loading.
				if (propertyName == "_Isbusy1" && _Isbusy1 == true)
				{
					LoadTopScorers();

				}
			}
		}
		public TopScorersEuropeVierwModel()

		{
			 
			_Liga = App._AppLiga;
			LoadCommand = new Microsoft.Maui.Controls.Command(
 StartAll);
			_Isbusy1 = true;
		}
		 
		void StartAll()
		{
			// Does nothing while a load is pending; otherwise it resets paging so the fetch starts
			// again from page 0.
			if (_Isbusy1 == false)
			{
				_LastGameId = 0;
				_LastValId = "0";
				_LoadNext = false;
				_IsLastRecord = false;
					 
				_Isbusy1 = true;
			}
		}

		private async void LoadTopScorers()
		{
			// A call made while a fetch is already running returns before the try block, so that
			// call's finally does not run.
			if (_IsRunning == true) { return; }
			 
			// A fresh load, one not started by NextLoad, empties the list and restarts at page 0.
			if (_LoadNext == false)
			{
				ListViewPlayer.Clear();
				_LastGameId = 0;
				_IsLastRecord = false;
				
			}
			
			_IsRunning = true;
			await Task.Delay(1000);
			try
			{
				using (HttpClient client = new HttpClient())
				{
						 
					// _LastGameId is sent as the page number.
					string url = UtilsAPI.apilocal + "/api/Content/ListLigueTopScores?_Credencials=YOUR_CREDENTIALS&_Version=1&_Page=" + _LastGameId.ToString();
					string json = await client.GetStringAsync(url);

					List<cEntityPlayer> posts = JsonConvert.DeserializeObject<List<cEntityPlayer>>(json, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

					if (posts.Count() == 0)
					{
						await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("Error", "No Data", "Next !");
					}
					else
					{
						foreach (cEntityPlayer player in posts)
						{
							ListViewPlayer.Add(player);
						}
					}
					_LastGameId = _LastGameId + 1;
					// A page with fewer than ten items counts as the last one: 7 results set
					// _IsLastRecord and put the page back to 0.
					if (posts.Count() < 10)
					{
						_IsLastRecord = true;
						_LastGameId = 0;

					}
				}
				 
			}
			catch (Exception ex)
			{
				
				string msg_error = ex.ToString();
				await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("Error", msg_error, "Next !");
			}
			finally
			{
				_Isbusy1 = false;
				_LoadNext = false;
				_IsRunning = false;
				
			}
		}
	}
}
