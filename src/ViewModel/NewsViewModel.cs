/*
 * Loads a league news feed as RSS for the app's current language and league, turns each feed item
 * into a cEntityNews entry with a weekday label in that language, and publishes the result through
 * a bindable collection. LoadCommand runs ListLastNews, which only proceeds once isGoRun has set
 * _IsRunning, and clears that flag while a load runs so that a second trigger in that time returns
 * at once. ListLastNews reads the static App._AppLang and App._AppLiga, asks NewsSearchString for
 * a search phrase, picks one of three feed URLs, downloads and parses the XML, and then replaces
 * the contents of _ListNewsShow. Failures during the download and parse are reported as entries in
 * that list rather than thrown.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using TornMentEdition.Entities;
using System.Xml;
using System.Text;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Globalization;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
	[ObservableObject]
	partial class NewsViewModel
	{
		private bool _isbusy1;
		/// <summary>
		/// Each setter here raises PropertyChanged on every assignment, even when the value is
		/// unchanged, and the string passed must match the property name exactly or bound views
		/// miss the update.
		/// </summary>
		public bool _Isbusy1
		{
			get
			{
				return (_isbusy1);
			}
			set
			{
				_isbusy1 = value;
				RaisePropertyChanged("_Isbusy1");
			}
		}

		private bool isrefreshing;
		/// <summary>
		/// True while ListLastNews is loading; the finally block sets it back to false, so a bound
		/// busy indicator stops both after a normal load and after a caught failure.
		/// </summary>
		public bool IsRefreshing
		{
			get
			{
				return (isrefreshing);
			}
			set
			{
				isrefreshing = value;
				RaisePropertyChanged("IsRefreshing");
			}
		}

		private string _titulo;
		public string _Titulo
		{
			get
			{
				return (_titulo);
			}
			set
			{
				_titulo = value;
				RaisePropertyChanged("_Titulo");
			}
		}

		private string _theme;
		/// <summary>
		/// When non-empty, ListLastNews uses the topic feed for this value and clears _Find, so no
		/// league search runs; the constructor sets it to the empty string.
		/// </summary>
		public string _Theme
		{
			get
			{
				return (_theme);
			}
			set
			{
				_theme = value;
				RaisePropertyChanged("_Theme");
			}
		}
		private string _find;
		/// <summary>
		/// Holds the search phrase for the current load; ListLastNews overwrites it on each run
		/// from NewsSearchString, so a value set from outside does not reach the request.
		/// </summary>
		public string _Find
		{
			get
			{
				return (_find);
			}
			set
			{
				_find = value;
				RaisePropertyChanged("_Find");
			}
		}

		private bool _isrunning;
		/// <summary>
		/// Gate for ListLastNews, where false makes a call return at once. It starts false, isGoRun
		/// sets it to true, and each load clears it at the start and sets it back after the parse
		/// finishes or an exception is caught.
		/// </summary>
		public bool _IsRunning
		{
			get
			{
				return (_isrunning);
			}
			set
			{
				_isrunning = value;
				RaisePropertyChanged("_IsRunning");
			}
		}
		private bool isconnecting;
		public bool IsConnecting
		{
			get
			{
				return (isconnecting);
			}
			set
			{
				isconnecting = value;
				RaisePropertyChanged("IsConnecting");
			}
		}

		/// <summary>
		/// Built in the constructor around ListLastNews; the private setter keeps the same command
		/// for the life of the view model.
		/// </summary>
		public System.Windows.Input.ICommand LoadCommand { get; private set; }

		/// <summary>
		/// Raises the PropertyChanged event that the ObservableObject attribute adds to this
		/// partial class; the null-conditional call does nothing when no handler is attached.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The collection the view binds to. ListLastNews empties and refills this same instance
		/// instead of assigning a new one, so the binding never has to be reattached.
		/// </summary>
		public ObservableCollection<cEntityNews> _ListNewsShow { get; set; } = new ObservableCollection<cEntityNews>();

		public ObservableCollection<cEntityBanner> _Bannerax { get; set; } = new ObservableCollection<cEntityBanner>();
		public ObservableCollection<cEntityBanner> _Banneraxf { get; set; } = new ObservableCollection<cEntityBanner>();

		/// <summary>
		/// _IsRunning starts false here, so LoadCommand does nothing until isGoRun has been called.
		/// </summary>
		public NewsViewModel()
		{
			_Theme = "";
			_Titulo = "China";
			_IsRunning = false;
			IsRefreshing = false;
			LoadCommand = new Command(ListLastNews);
		}

		/// <summary>
		/// Arms the _IsRunning gate; it must be called before the first ListLastNews call can load
		/// anything.
		/// </summary>
		public void isGoRun()
		{
			_IsRunning = true;
		}



		/// <summary>
		/// Declared async void, so callers cannot await it, and completion shows only through
		/// IsRefreshing and the refilled _ListNewsShow. Entries are built in a local list and
		/// copied to the bound collection at the end, so the view does not see the feed while it is
		/// being parsed.
		/// </summary>
		public async void ListLastNews()
		{
			// Returns if the gate was never armed or if an earlier load is still running, since
			// the flag is cleared just below.
			if (_IsRunning == false)
			{
				return;
			};
			_IsRunning = false;
			IsRefreshing = true;
			// The thread culture set here governs DateTime.Parse and the date ToString further
			// down; pt-BR is kept for every language other than EN and ES, which includes DE, FR,
			// IT and TR.
			CultureInfo cultureinfo = new CultureInfo("pt-BR");

			if (App._AppLang == "EN") { cultureinfo = new CultureInfo("en-US"); };
			if (App._AppLang == "ES") { cultureinfo = new CultureInfo("es-ES"); };

			Thread.CurrentThread.CurrentCulture = cultureinfo;
			string urlString = null;
			string sresult = null;
			string HL = null;

			// HL is the language and region query suffix added to every feed URL. A language not
			// listed leaves HL null, which string concatenation treats as empty, so the URL then
			// carries no region parameters.
			if (App._AppLang == "PT") { HL = "hl=pt-BR&gl=PT&ceid=PT:PT-150"; };
			if (App._AppLang == "BR") { HL = "hl=pt-BR&gl=PT&ceid=PT:PT-150"; };
			if (App._AppLang == "EN") { HL = "hl=en-US&gl=EN&ceid=EN:us-150"; };
			// For ES, the MX1 and ARG leagues replace the Spanish default with their own region
			// values.
			if (App._AppLang == "ES") { HL = "hl=es-ES&gl=ES&ceid=ES:es-150";
                if(App._AppLiga == "MX1") { HL = "hl=es-ES&gl=MX&ceid=MX:es-150"; };
                if (App._AppLiga == "ARG") { HL = "hl=es-AR&gl=AR&ceid=ES:ES-150"; };

            };
			if (App._AppLang == "DE") { HL = "hl=de-DE&gl=DE&ceid=DE:de-150"; };
			if (App._AppLang == "FR") { HL = "hl=fr-FR&gl=FR&ceid=FR:fr-150"; };
			if (App._AppLang == "IT") { HL = "hl=it-IT&gl=IT&ceid=IT:it-150"; };
			if (App._AppLang == "TR") { HL = "hl=tr-TR&gl=TR&ceid=TR:tr-150"; };

			// Blocks until NewsSearchString has finished, then stores its phrase; an empty result,
			// from a league or language with no entry, means no search is made.
			_Find = Task.Run(() => NewsSearchString()).Result; ;
			List<cEntityNews> _ListNews = new List<cEntityNews>();
			// URL precedence: the default feed comes first, a non-empty _Theme switches to the
			// topic feed and clears _Find, and a non-empty _Find then switches to the search feed.
			// The search feed is therefore used unless a theme is set.
			urlString = UtilsAPI.apinews + "/rss?" + HL;
			if (_Theme != null)
			{
				if (_Theme != "")
				{
                    urlString = UtilsAPI.apinews + "/rss/headlines/section/topic/" + _Theme + "?" + HL; ;
                    _Find = "";

				}
			}
			if (_Find != null)
			{
				if (_Find != "")
				{
					// Example: league BL1 with language DE gives _Find "bundesliga" and the URL
					// apinews + "/rss/search?q=bundesliga&hl=de-DE&gl=DE&ceid=DE:de-150". The
					// phrase is joined into the query as it stands, spaces included.
					urlString = UtilsAPI.apinews + "/rss/search?q=" + _Find + "&" + HL;
				}
			}

			try
			{
				string weekday = null;
				string weekdayshow = null;

				HttpClient _HttpClient = new HttpClient();
				// GetStringAsync throws when the response status is not a success, and that
				// exception lands in the catch below.
				sresult = await _HttpClient.GetStringAsync(urlString);
                // The downloaded text is turned back into UTF-8 bytes and the stream is rewound to
                // position 0, so XmlDocument.Load reads it from the start.
                System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(sresult));
                stream.Flush();
                stream.Position = 0;
                // Load xml
                XmlDocument xmldocument = new XmlDocument();
				xmldocument.Load(stream);

				// Get root element
				XmlElement root = xmldocument.DocumentElement;
				// This path returns from inside the try; the finally block still runs and shows
				// the single entry headed "Error".
				if (root == null)
				{
					var _EntityNoticias = new cEntityNews
					{
						NewsHeader = "Error"
					};
					_ListNews.Add(_EntityNoticias);
					return;
				}

				// Get all channel nodes
				var ChannelList = root.GetElementsByTagName("channel");
				foreach (XmlNode channelnode in ChannelList)
				{
					if (channelnode.Name == "channel")
					{
						foreach (XmlNode pagenode in channelnode)
						{
							if (pagenode.Name == "item")
							{
								// The item needs title, link, pubDate and source. If one is
								// missing, the indexer yields null and reading InnerText throws,
								// which sends control to the catch with the entries parsed so far
								// still in the list.
								var _EntityNoticias = new cEntityNews
								{
									NewsHeader = pagenode["title"].InnerText,
									NewsLink = pagenode["link"].InnerText,
									NewsDate = pagenode["pubDate"].InnerText
								};
								// Full English weekday names in the raw date text are replaced
								// with Portuguese abbreviations before parsing, whatever the app
								// language is.
								_EntityNoticias.NewsDate = _EntityNoticias.NewsDate.Replace("Monday", "Seg.");
								_EntityNoticias.NewsDate = _EntityNoticias.NewsDate.Replace("Tuesday", "Ter.");
								_EntityNoticias.NewsDate = _EntityNoticias.NewsDate.Replace("Wednesday", "Qua.");
								_EntityNoticias.NewsDate = _EntityNoticias.NewsDate.Replace("Thursday", "Qui.");
								_EntityNoticias.NewsDate = _EntityNoticias.NewsDate.Replace("Friday", "Sex.");
								_EntityNoticias.NewsPublisher = pagenode["source"].InnerText;


								// DateTime.Parse reads the text with the thread culture chosen
								// above. Text it cannot read throws, which also ends the loop in
								// the catch.
								_EntityNoticias.NewsDateDateFormat = DateTime.Parse(_EntityNoticias.NewsDate);
								// DayOfWeek.ToString() returns the English enum name in any
								// culture, so each switch below matches on English names, and EN
								// or any language without a switch keeps that English name.
								weekday = _EntityNoticias.NewsDateDateFormat.DayOfWeek.ToString();
								weekdayshow = weekday;
								if (App._AppLang == "PT" || App._AppLang == "BR")
								{
									switch (weekday)
									{
										case "Monday": weekdayshow = "Seg."; break;
										case "Tuesday": weekdayshow = "Ter."; break;
										case "Wednesday": weekdayshow = "Qua."; break;
										case "Thursday": weekdayshow = "Qui."; break;
										case "Friday": weekdayshow = "Sex."; break;
										case "Saturday": weekdayshow = "Sab."; break;
										case "Sunday": weekdayshow = "Dom."; break;
										default: weekdayshow = "???"; break;
									}
								}
								if (App._AppLang == "ES")
								{
									switch (weekday)
									{
										case "Monday": weekdayshow = "Lunes"; break;
										case "Tuesday": weekdayshow = "Martes"; break;
										case "Wednesday": weekdayshow = "Miércoles."; break;
										case "Thursday": weekdayshow = "Jueves."; break;
										case "Friday": weekdayshow = "Viernes."; break;
										case "Saturday": weekdayshow = "Sabado"; break;
										case "Sunday": weekdayshow = "Domingo"; break;
										default: weekdayshow = "???"; break;
									}
								}
								if (App._AppLang == "IT")
								{
									switch (weekday)
									{
										case "Monday": weekdayshow = "Lunedi"; break;
										case "Tuesday": weekdayshow = "Martedì"; break;
										case "Wednesday": weekdayshow = "Mercoledì."; break;
										case "Thursday": weekdayshow = "Giovedì"; break;
										case "Friday": weekdayshow = "Venerdì."; break;
										case "Saturday": weekdayshow = "Sabato"; break;
										case "Sunday": weekdayshow = "Domenica"; break;
										default: weekdayshow = "???"; break;
									}
								}
								if (App._AppLang == "DE")
								{
									switch (weekday)
									{
										case "Monday": weekdayshow = "Montag"; break;
										case "Tuesday": weekdayshow = "Dienstag"; break;
										case "Wednesday": weekdayshow = "Mittwoch"; break;
										case "Thursday": weekdayshow = "Donnerstag"; break;
										case "Friday": weekdayshow = "Freitag"; break;
										case "Saturday": weekdayshow = "Samstag"; break;
										case "Sunday": weekdayshow = "Sonntag"; break;
										default: weekdayshow = "???"; break;
									}
								}
								if (App._AppLang == "FR")
								{
									switch (weekday)
									{
										case "Monday": weekdayshow = "Lundi"; break;
										case "Tuesday": weekdayshow = "Mardi"; break;
										case "Wednesday": weekdayshow = "Mercredi"; break;
										case "Thursday": weekdayshow = "Jeudi"; break;
										case "Friday": weekdayshow = "Vendredi"; break;
										case "Saturday": weekdayshow = "Samedi"; break;
										case "Sunday": weekdayshow = "Dimanche"; break;
										default: weekdayshow = "???"; break;
									}
								}
								if (App._AppLang == "TR")
								{
									switch (weekday)
									{
										case "Monday": weekdayshow = "Pazartesi."; break;
										case "Tuesday": weekdayshow = "Salı."; break;
										case "Wednesday": weekdayshow = "Çarşamba"; break;
										case "Thursday": weekdayshow = "Perşembe."; break;
										case "Friday": weekdayshow = "Cuma"; break;
										case "Saturday": weekdayshow = "Cumartesi."; break;
										case "Sunday": weekdayshow = "Pazar."; break;
										default: weekdayshow = "???"; break;
									}
								}
								// Joins the label with the parsed date, which is formatted in the
								// thread culture, for example a Portuguese label followed by a
								// pt-BR date and time.
								_EntityNoticias.NewsShow = weekdayshow + " " + _EntityNoticias.NewsDateDateFormat.ToString();

								// Strips the publisher's name from the headline, then turns every
								// hyphen into a period; for example "Title - Paper" with source
								// "Paper" becomes "Title . ".
								_EntityNoticias.NewsHeader = _EntityNoticias.NewsHeader.Replace(_EntityNoticias.NewsPublisher, "");
								_EntityNoticias.NewsHeader = _EntityNoticias.NewsHeader.Replace("-", ".");

								_ListNews.Add(_EntityNoticias);
							}
						}
					}
				}
				// Sorts newest first by parsed date. An empty feed instead gives one entry with
				// HasError set and "No Data", so the view gets one entry to show.
				if (_ListNews.Count() > 0)
				{
					_ListNews = _ListNews
				.OrderByDescending(o => o.NewsDateDateFormat)
				.ToList();
				}
				else
				{
					var _EntityNoticias = new cEntityNews();
					_EntityNoticias.HasError = true;
					_EntityNoticias.HasErrorDesc = "No Data";
					_ListNews.Add(_EntityNoticias);
				}


				// Re-arms the gate so the next LoadCommand call can load again.
				_IsRunning = true;

			}
			catch (Exception ex)
			{
				// Any exception in the download or parse adds an entry that carries the full
				// exception text; entries added before the failure stay ahead of it, in feed order
				// rather than sorted.
				var _EntityNoticias = new cEntityNews();
				_EntityNoticias.HasError = true;
				_EntityNoticias.HasErrorDesc = ex.ToString();
				_ListNews.Add(_EntityNoticias);
				_IsRunning = true;
			}
			finally
			{
				// Runs on every exit from the try, including the early return and the catch. The
				// bound collection is cleared and then refilled one item at a time, with a change
				// notification for each Add.
				_ListNewsShow.Clear();
				foreach (var item in _ListNews)
				{
					_ListNewsShow.Add(item);
				}
				IsRefreshing = false;
			}
			IsRefreshing = false;
		}

		/// <summary>
		/// Maps App._AppLiga and App._AppLang to a search phrase. The blocks are separate ifs
		/// comparing exact, case-sensitive codes, and a league or language with no entry leaves the
		/// empty string, which ListLastNews treats as no search. The method contains no await, so
		/// the task it returns has already completed.
		/// </summary>
		public async Task<string> NewsSearchString()
		{
			string SearchString = string.Empty;
			if (App._AppLiga == "PPL")
			{
				if (App._AppLang == "PT") { SearchString = "primeira liga"; };
				if (App._AppLang == "EN") { SearchString = "portuguese league"; };
				if (App._AppLang == "ES") { SearchString = "portugal liga"; };
				if (App._AppLang == "FR") { SearchString = "portugal liga"; };
				if (App._AppLang == "BR") { SearchString = "liga portugal"; };
				if (App._AppLang == "DE") { SearchString = "liga portugal"; };
				if (App._AppLang == "IT") { SearchString = "primeira liga"; };
				if (App._AppLang == "TR") { SearchString = "Portekiz Ligi"; };
			};
			// Several leagues, such as PD, give the same phrase for every language, and only the
			// league code decides the result.
			if (App._AppLiga == "PD")
			{
				if (App._AppLang == "PT") { SearchString = "la liga"; };
				if (App._AppLang == "EN") { SearchString = "la liga"; };
				if (App._AppLang == "ES") { SearchString = "la liga"; };
				if (App._AppLang == "FR") { SearchString = "la liga"; };
				if (App._AppLang == "BR") { SearchString = "la liga"; };
				if (App._AppLang == "DE") { SearchString = "la liga"; };
				if (App._AppLang == "IT") { SearchString = "la liga"; };
				if (App._AppLang == "TR") { SearchString = "la liga"; };

			};
			if (App._AppLiga == "PD2")
			{
				if (App._AppLang == "PT") { SearchString = "la liga2"; };
				if (App._AppLang == "EN") { SearchString = "la liga2"; };
				if (App._AppLang == "ES") { SearchString = "la liga2"; };
				if (App._AppLang == "FR") { SearchString = "la liga2"; };
				if (App._AppLang == "BR") { SearchString = "la liga2"; };
				if (App._AppLang == "DE") { SearchString = "la liga2"; };
				if (App._AppLang == "IT") { SearchString = "la liga2"; };
				if (App._AppLang == "TR") { SearchString = "la liga2"; };
			};
			if (App._AppLiga == "MX1")
			{
				if (App._AppLang == "PT") { SearchString = "ligamx"; };
				if (App._AppLang == "EN") { SearchString = "ligamx"; };
				if (App._AppLang == "ES") { SearchString = "ligamx"; };
				if (App._AppLang == "FR") { SearchString = "ligamx"; };
				if (App._AppLang == "BR") { SearchString = "ligamx"; };
				if (App._AppLang == "DE") { SearchString = "ligamx"; };
				if (App._AppLang == "IT") { SearchString = "liga mx"; };
				if (App._AppLang == "TR") { SearchString = "liga mx"; };
			};
			if (App._AppLiga == "BSA")
			{
				if (App._AppLang == "PT") { SearchString = "brasileirao"; };
				if (App._AppLang == "EN") { SearchString = "brasileirao"; };
				if (App._AppLang == "ES") { SearchString = "brasileirao"; };
				if (App._AppLang == "FR") { SearchString = "brasileirao"; };
				if (App._AppLang == "BR") { SearchString = "brasileirao"; };
				if (App._AppLang == "DE") { SearchString = "brasileirao"; };
				if (App._AppLang == "IT") { SearchString = "brasileirao"; };
				if (App._AppLang == "TR") { SearchString = "brasileirao"; };
			};
			// The phrase can differ by language within one league; for example ARG gives "Liga
			// Profesional" for PT and ES but "argentine liga Profesional" for EN.
			if (App._AppLiga == "ARG")
			{
				if (App._AppLang == "PT") { SearchString = "Liga Profesional"; };
				if (App._AppLang == "EN") { SearchString = "argentine liga Profesional"; };
				if (App._AppLang == "ES") { SearchString = "Liga Profesional"; };
				if (App._AppLang == "FR") { SearchString = "liga profesional argentina"; };
				if (App._AppLang == "BR") { SearchString = "argentina liga profesional"; };
				if (App._AppLang == "DE") { SearchString = "liga profesional argentina"; };
				if (App._AppLang == "IT") { SearchString = "liga profesional argentina"; };
				if (App._AppLang == "TR") { SearchString = "liga profesional argentina"; };
			};
			if (App._AppLiga == "DED")
			{
				if (App._AppLang == "PT") { SearchString = "Eredivisie"; };
				if (App._AppLang == "EN") { SearchString = "Eredivisie"; };
				if (App._AppLang == "ES") { SearchString = "Eredivisie"; };
				if (App._AppLang == "FR") { SearchString = "Eredivisie"; };
				if (App._AppLang == "BR") { SearchString = "Eredivisie"; };
				if (App._AppLang == "DE") { SearchString = "Eredivisie"; };
				if (App._AppLang == "IT") { SearchString = "Eredivisie"; };
				if (App._AppLang == "TR") { SearchString = "Eredivisie"; };
			};
			if (App._AppLiga == "TUR")
			{
				if (App._AppLang == "PT") { SearchString = "Super Lig"; };
				if (App._AppLang == "EN") { SearchString = "Turkish Super Lig"; };
				if (App._AppLang == "ES") { SearchString = "liga turca"; };
				if (App._AppLang == "FR") { SearchString = "lig turque"; };
				if (App._AppLang == "BR") { SearchString = "Super Lig"; };
				if (App._AppLang == "DE") { SearchString = "Süper Lig"; };
				if (App._AppLang == "IT") { SearchString = "turchia campionato calcio"; };
                if (App._AppLang == "TR") { SearchString = "Süper Lig"; };
            };
            if (App._AppLiga == "SA")
			{
				if (App._AppLang == "PT") { SearchString = "Serie A italia"; };
				if (App._AppLang == "EN") { SearchString = "Serie A italy"; };
				if (App._AppLang == "ES") { SearchString = "Serie A"; };
				if (App._AppLang == "FR") { SearchString = "Serie A"; };
				if (App._AppLang == "BR") { SearchString = "Serie A italia"; };
				if (App._AppLang == "DE") { SearchString = "Serie A"; };
				if (App._AppLang == "IT") { SearchString = "lega serie a"; };
				if (App._AppLang == "TR") { SearchString = "serie a"; };
			};
            if (App._AppLiga == "SA2")
            {
                if (App._AppLang == "PT") { SearchString = "Serie b italia"; };
                if (App._AppLang == "EN") { SearchString = "Serie b italy"; };
                if (App._AppLang == "ES") { SearchString = "Serie b"; };
                if (App._AppLang == "FR") { SearchString = "Serie b"; };
                if (App._AppLang == "BR") { SearchString = "Serie b italia"; };
                if (App._AppLang == "DE") { SearchString = "Serie b"; };
                if (App._AppLang == "IT") { SearchString = "lega serie b"; };
                if (App._AppLang == "TR") { SearchString = "serie b"; };
            };
            if (App._AppLiga == "FL1")
			{
				if (App._AppLang == "PT") { SearchString = "ligue 1"; };
				if (App._AppLang == "EN") { SearchString = "ligue 1"; };
				if (App._AppLang == "ES") { SearchString = "ligue 1"; };
				if (App._AppLang == "FR") { SearchString = "ligue 1"; };
				if (App._AppLang == "BR") { SearchString = "ligue 1"; };
				if (App._AppLang == "DE") { SearchString = "ligue 1"; };
				if (App._AppLang == "IT") { SearchString = "ligue 1"; };
                if (App._AppLang == "TR") { SearchString = "ligue 1"; };
            };
            if (App._AppLiga == "FL2")
            {
                if (App._AppLang == "PT") { SearchString = "ligue 2"; };
                if (App._AppLang == "EN") { SearchString = "ligue 2"; };
                if (App._AppLang == "ES") { SearchString = "ligue 2"; };
                if (App._AppLang == "FR") { SearchString = "ligue 2"; };
                if (App._AppLang == "BR") { SearchString = "ligue 2"; };
                if (App._AppLang == "DE") { SearchString = "ligue 2"; };
                if (App._AppLang == "IT") { SearchString = "ligue 2"; };
                if (App._AppLang == "TR") { SearchString = "ligue 2"; };
            };
            if (App._AppLiga == "BL1")
			{
				if (App._AppLang == "PT") { SearchString = "bundesliga"; };
				if (App._AppLang == "EN") { SearchString = "bundesliga"; };
				if (App._AppLang == "ES") { SearchString = "bundesliga"; };
				if (App._AppLang == "FR") { SearchString = "bundesliga"; };
				if (App._AppLang == "BR") { SearchString = "bundesliga"; };
				if (App._AppLang == "DE") { SearchString = "bundesliga"; };
                if (App._AppLang == "IT") { SearchString = "bundesliga"; };
				if (App._AppLang == "TR") { SearchString = "bundesliga"; };
            };
            if (App._AppLiga == "BL2")
            {
                if (App._AppLang == "PT") { SearchString = "bundesliga 2"; };
                if (App._AppLang == "EN") { SearchString = "bundesliga 2"; };
                if (App._AppLang == "ES") { SearchString = "bundesliga 2"; };
                if (App._AppLang == "FR") { SearchString = "bundesliga 2"; };
                if (App._AppLang == "BR") { SearchString = "bundesliga 2"; };
                if (App._AppLang == "DE") { SearchString = "2 bundesliga"; };
                if (App._AppLang == "IT") { SearchString = "bundesliga 2"; };
                if (App._AppLang == "TR") { SearchString = "bundesliga 2"; };
            };
            if (App._AppLiga == "SAP")
			{
				if (App._AppLang == "PT") { SearchString = "saudi proleague"; };
				if (App._AppLang == "EN") { SearchString = "saudi proleague"; };
				if (App._AppLang == "ES") { SearchString = "saudi proleague"; };
				if (App._AppLang == "FR") { SearchString = "saudi proleague"; };
				if (App._AppLang == "BR") { SearchString = "saudi proleague"; };
				if (App._AppLang == "DE") { SearchString = "saudi proleague"; };
				if (App._AppLang == "IT") { SearchString = "saudi proleague"; };
				if (App._AppLang == "TR") { SearchString = "saudi proleague"; };
			};
			if (App._AppLiga == "JP1")
			{
				if (App._AppLang == "PT") { SearchString = "J League"; };
				if (App._AppLang == "EN") { SearchString = "Japan J League"; };
				if (App._AppLang == "ES") { SearchString = "J League"; };
				if (App._AppLang == "FR") { SearchString = "J League"; };
				if (App._AppLang == "BR") { SearchString = "J League"; };
				if (App._AppLang == "DE") { SearchString = "J League"; };
				if (App._AppLang == "IT") { SearchString = "J League"; };
				if (App._AppLang == "TR") { SearchString = "J League"; };
			};
			if (App._AppLiga == "MLS")
			{
				if (App._AppLang == "PT") { SearchString = "mls"; };
				if (App._AppLang == "EN") { SearchString = "mls"; };
				if (App._AppLang == "ES") { SearchString = "mls"; };
				if (App._AppLang == "FR") { SearchString = "mls"; };
				if (App._AppLang == "BR") { SearchString = "mls"; };
				if (App._AppLang == "DE") { SearchString = "mls"; };
				if (App._AppLang == "IT") { SearchString = "mls"; };
				if (App._AppLang == "TR") { SearchString = "mls"; };
			};
			if (App._AppLiga == "PL")
			{
				if (App._AppLang == "PT") { SearchString = "premierleague"; };
				if (App._AppLang == "EN") { SearchString = "premierleague"; };
				if (App._AppLang == "ES") { SearchString = "premierleague"; };
				if (App._AppLang == "FR") { SearchString = "premierleague"; };
				if (App._AppLang == "BR") { SearchString = "premierleague"; };
				if (App._AppLang == "DE") { SearchString = "premierleague"; };
				if (App._AppLang == "IT") { SearchString = "premierleague"; };
				if (App._AppLang == "TR") { SearchString = "premierleague"; };
			};
			if (App._AppLiga == "ELC")
			{
				if (App._AppLang == "PT") { SearchString = "efl championship"; };
				if (App._AppLang == "EN") { SearchString = "efl championship"; };
				if (App._AppLang == "ES") { SearchString = "efl championship"; };
				if (App._AppLang == "FR") { SearchString = "efl championship"; };
				if (App._AppLang == "BR") { SearchString = "efl championship"; };
				if (App._AppLang == "DE") { SearchString = "efl championship"; };
				if (App._AppLang == "IT") { SearchString = "efl championship"; };
				if (App._AppLang == "TR") { SearchString = "efl championship"; };
			};
			if (App._AppLiga == "EFL1")
			{
				if (App._AppLang == "PT") { SearchString = "league one efl"; };
				if (App._AppLang == "EN") { SearchString = "league one efl"; };
				if (App._AppLang == "ES") { SearchString = "league one efl"; };
				if (App._AppLang == "FR") { SearchString = "league one efl"; };
				if (App._AppLang == "BR") { SearchString = "league one efl"; };
				if (App._AppLang == "DE") { SearchString = "league one efl"; };
				if (App._AppLang == "IT") { SearchString = "league one efl"; };
				if (App._AppLang == "TR") { SearchString = "league one efl"; };
			};
			if (App._AppLiga == "SCO")
			{
				if (App._AppLang == "PT") { SearchString = "Premiership"; };
				if (App._AppLang == "EN") { SearchString = "scotland Premiership"; };
				if (App._AppLang == "ES") { SearchString = "Premiership"; };
				if (App._AppLang == "FR") { SearchString = "Premiership"; };
				if (App._AppLang == "BR") { SearchString = "Premiership"; };
				if (App._AppLang == "DE") { SearchString = "Premiership"; };
				if (App._AppLang == "IT") { SearchString = "Premiership"; };
				if (App._AppLang == "TR") { SearchString = "Premiership"; };
			};

			// Example: BL2 with DE returns "2 bundesliga", while BL2 with a language code not
			// listed, such as NL, returns the empty string.
			return SearchString;
		}


	}
}
