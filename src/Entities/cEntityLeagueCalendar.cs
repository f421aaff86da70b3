/*
 * A games_day entry with season and date strings, two observable colours and a list of available
 * seasons.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace TornMentEdition.Entities
{
    public class cEntityLeagueCalendar : ObservableObject
    {
        /// <summary>
        /// Only bgcolor and Corlinha raise PropertyChanged; every other property here is a plain
        /// auto-property.
        /// </summary>
        private Color _bgcolor;
        public Color bgcolor
        {
            get { return _bgcolor; }
            set { SetProperty(ref _bgcolor, value); }
        }

        private Color _corlinha;
        public Color Corlinha
        {
            get { return _corlinha; }
            set { SetProperty(ref _corlinha, value); }
        }

        public int games_day { get; set; }
        public string games_season { get; set; }
        public string games_date { get; set; }
        public int seasonday { get; set; } = 0;
        public List<cEntityAvalilableSeasons> seasons { get; set; } = new List<cEntityAvalilableSeasons>();
        /// <summary>
        /// cErro is a string here, not the bool used by most other entities.
        /// </summary>
        public string cErro { get; set; }
        public string cerrodesc { get; set; }

    }
}
