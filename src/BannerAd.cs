/*
 * ContentView that holds no content of its own and only exposes a bindable AdUnitId string, so
 * XAML can set or bind an ad unit id.
 */
using Microsoft.Maui.Controls;

namespace TornMentEdition
{
    public class BannerAd : ContentView
    {
        /// <summary>
        /// Defaults to null and binds TwoWay; the AdUnitId property below reads and writes through
        /// this.
        /// </summary>
        public static readonly BindableProperty AdUnitIdProperty =
         BindableProperty.Create("AdUnitId", typeof(string), typeof(BannerAd), null, BindingMode.TwoWay);

        public string? AdUnitId
        {
            get { return (string?)GetValue(AdUnitIdProperty); }
            set { SetValue(AdUnitIdProperty, value); }
        }

        public BannerAd()
        { }
    }
}
