/*
 * Represents one season option in a list. Epoca and IsSelectd are plain properties, while corbutao
 * and ImageSource raise change notifications through ObservableObject.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;

namespace TornMentEdition.Entities
{
    public class cEntityEpocas : ObservableObject
    {

        public string Epoca { get; set; }
        /// <summary>
        /// Nullable, so it holds true, false or null.
        /// </summary>
        public bool? IsSelectd { get; set; }
        Microsoft.Maui.Graphics.Color _corbutao;
        public Microsoft.Maui.Graphics.Color corbutao
        {
            get => _corbutao;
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
