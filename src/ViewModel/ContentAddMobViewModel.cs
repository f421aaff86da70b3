/*
 * Exposes App._AppAdsId as the observable AdsId property, copied once at construction, for a view
 * to bind to.
 */
using TornMentEdition.Resources.Strings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace TornMentEdition.ViewModel
{
    internal partial class ContentAddMobViewModel : ObservableObject
    {
        [ObservableProperty]
        public string adsId;

        public ContentAddMobViewModel()
        {
            AdsId = App._AppAdsId;

        }

    }
}
