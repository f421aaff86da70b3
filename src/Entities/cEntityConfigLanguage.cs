/*
 * Describes one selectable language. Only corbutao and ImageSource raise change notifications, so
 * changing id, Lang, Description or Langcode after binding does not update the view.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;

namespace TornMentEdition.Entities
{
    public class cEntityConfigLanguage : ObservableObject
    {
        public int id { get; set; }
        public string Lang { get; set; }
        public string Description { get; set; }
        public string Langcode { get; set; }

        Microsoft.Maui.Graphics.Color _corbutao;
        public Microsoft.Maui.Graphics.Color corbutao
        {
            get => _corbutao;
            // SetProperty stores the value and raises PropertyChanged only when the new value
            // differs from the current one.
            set => SetProperty(ref _corbutao, value);
        }

        string _imagesource;
        public string ImageSource
        {
            get => _imagesource;
            set => SetProperty(ref _imagesource, value);
        }
    }
}
