/*
 * Downloads the matchday list from the local API, keeps only the days on the nearest upcoming date
 * and groups their games by stadium and city. GetPjCompGames parses the JSON into Day and Game
 * objects and stores them in Match_days. It then narrows Match_days to the days whose date equals
 * the earliest date not before the current moment. Each remaining game goes under a "Stadium -
 * City" key, and each key becomes one StadiumGroup. The groups are stored in stadiumGroup and
 * returned; a missing match_days property or a failed HTTP request returns null.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Dynamic;
using System.Security.Policy;

using Newtonsoft.Json.Linq;
using System.Text.Json;

using System.Net.Http;
using System.Text.Json.Serialization;
using TornMentEdition.Helpers;
using TornMentEdition.ConsultasAPI;

namespace TornMentEdition.ConsultasAPI
{
    /// <summary>
    /// One stadium and city with the games played there, built by GetPjCompGames from the games of
    /// the nearest matchday.
    /// </summary>
    public class StadiumGroup
    {
        public string Stadium { get; set; }
        public string City { get; set; }
        public List<EditarLigaUCL.Game> Games { get; set; }
    }


    public class Jornadas
    {
        /// <summary>
        /// After GetPjCompGames this holds only the filtered days, not every day the API returned.
        /// </summary>
        public EditarLigaUCL.Container Match_days { get; set; }
        /// <summary>
        /// Reassigned for each group in turn, so after the loop it holds the last group built.
        /// </summary>
        public StadiumGroup StadiumGroup { get; set; }
        public ObservableCollection<StadiumGroup> stadiumGroup { get; set; }

        public async Task<ObservableCollection<StadiumGroup>> GetPjCompGames()
        {
            var clientService = new HttpClient();

            try
            {
                // The whole URL is passed through Uri.UnescapeDataString before the request, so
                // percent-escapes in the base address are decoded.
                string responseBody = await clientService.GetStringAsync(Uri.UnescapeDataString(UtilsAPI.apilocal + "/edt_ligaucl/api/match-days"));

                // Parsing runs on a thread-pool thread, off the calling thread.
                var jsonDoc = await Task.Run(() => JsonDocument.Parse(responseBody));
                var jsonElement = jsonDoc.RootElement;

                if (jsonElement.TryGetProperty("match_days", out var matchDaysElement))
                {
                    // Criar e configurar o Container aqui, antes do loop
                    List<EditarLigaUCL.Day> dayList = new List<EditarLigaUCL.Day>();

                    // Loop através de todos os dias em matchDaysElement e adicioná-los a dayList
                    foreach (var dayElement in matchDaysElement.EnumerateArray())
                    {
                        // GetProperty throws if "date", "match_day" or "games" is absent; only
                        // HttpRequestException is caught below, so that error reaches the caller.
                        EditarLigaUCL.Day day = new EditarLigaUCL.Day
                        {
                            Date = dayElement.GetProperty("date").GetString(),
                            MatchDay = dayElement.GetProperty("match_day").GetString(),
                            Games = new List<EditarLigaUCL.Game>()
                        };

                        foreach (var gameElement in dayElement.GetProperty("games").EnumerateArray())
                        {
                            day.Games.Add(new EditarLigaUCL.Game
                            {
                                Stadium = gameElement.GetProperty("stadium").GetString(),
                                City = gameElement.GetProperty("city").GetString()
                            });
                        }

                        dayList.Add(day);
                    }

                    // This first container holds every parsed day; it is replaced by the filtered
                    // one below.
                    this.Match_days = new EditarLigaUCL.Container
                    {
                        Days = dayList
                    };

                    // Filtrando os jogos com a data atual ou mais próxima
                    DateTime today = DateTime.Now;
                    // Each game contributes its day's date, parsed with Convert.ToDateTime. Only
                    // dates at or after now are kept, and ordering by distance from now picks the
                    // earliest of them. For example, with days on the 3rd, 10th and 17th and now
                    // on the 5th, the result is the 10th. A date written without a time parses to
                    // midnight, so it is kept only if that midnight is not earlier than now. With
                    // no such date, FirstOrDefault gives default(DateTime).
                    DateTime closestDate = dayList.SelectMany(d => d.Games.Select(g => Convert.ToDateTime(d.Date)))
                                                   .Where(date => date >= today)
                                                   .OrderBy(date => Math.Abs((date - today).TotalSeconds))
                                                   .FirstOrDefault();

                    // Keeps only days dated exactly closestDate; a day with no games is dropped
                    // because Any is false on an empty list.
                    Match_days = new EditarLigaUCL.Container
                    {
                        Days = dayList.Where(d => d.Games.Any(g => Convert.ToDateTime(d.Date) == closestDate)).ToList()
                    };


                    this.stadiumGroup = new ObservableCollection<StadiumGroup>();
                    // Games from different days that share stadium and city land in the same list.
                    var groupedGames = new Dictionary<string, List<EditarLigaUCL.Game>>();

                    foreach (var day in Match_days.Days)
                    {
                        foreach (var game in day.Games)
                        {
                            string stadiumCity = $"{game.Stadium} - {game.City}";
                            if (!groupedGames.ContainsKey(stadiumCity))
                            {
                                groupedGames[stadiumCity] = new List<EditarLigaUCL.Game>();
                            }
                            groupedGames[stadiumCity].Add(game);
                        }
                    }

                    foreach (var stadiumCity in groupedGames.Keys)
                    {
                        // Splits at the first " - " only, so "Wembley - London" gives "Wembley" and
                        // "London", and a hyphen inside a name such as "Stade-Velodrome" stays.
                        var parts = stadiumCity.Split(" - ", 2);
                        StadiumGroup = new StadiumGroup
                        {
                            Stadium = parts[0].Trim(),
                            City = parts[1].Trim(),
                            Games = groupedGames[stadiumCity]
                        };

                        this.stadiumGroup.Add(StadiumGroup);
                    }

                    return this.stadiumGroup;
                }
                else
                {
                    Debug.WriteLine("No 'match_days' element found in the JSON.");
                    return null;
                }
            }
            catch (HttpRequestException e)
            {
                // Only HTTP failures are caught here; JSON parse errors and missing properties
                // propagate.
                Debug.WriteLine($"Erro inesperado: {e.Message}");
                return null;
            }
        }
    }
}
