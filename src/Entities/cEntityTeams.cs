/*
 * A team with id, name, logos, stadium, value fields and a favourite flag; only the colour and
 * image notify bound views.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;

namespace TornMentEdition.Entities
{
    public class cEntityTeams : ObservableObject
    {
        /// <summary>
        /// These are the backing fields for team_color and team_image. They are written only
        /// through SetProperty, so PropertyChanged fires whenever either value changes.
        /// </summary>
        private Color _teamp_color;
        private string _teamp_image;

        public int team_id { get; set; }
        public string team_name { get; set; }

        public string team_big_logo { get; set; }

        public string team_stadium { get; set; }
        public string team_value { get; set; }
        public string team_value_date { get; set; }
        /// <summary>
        /// A plain auto-property, so toggling it does not raise PropertyChanged.
        /// </summary>
        public bool team_favorite { get; set; }

        public Color team_color
        {
            get { return _teamp_color; }
            set { SetProperty(ref _teamp_color, value); }
        }

        public string team_image
        {
            get { return _teamp_image; }
            set { SetProperty(ref _teamp_image, value); }
        }

        public string team_descri { get; set; }
        public bool cErro { get; set; } = false;
        public string cerrodesc { get; set; }
    }
}
