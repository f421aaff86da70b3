/*
 * Android handler that shows a BannerAd as a Mobile Ads AdView. Creating the view builds a
 * standard banner for the view's ad unit id and starts loading an ad, and disconnecting disposes
 * the native view.
 */
using Android.Gms.Ads;
using Microsoft.Maui.Handlers;

namespace TornMentEdition.Platforms.Android;

// Mapeador personalizado para BannerAd
internal class BannerAdHandler : ViewHandler<BannerAd, global::Android.Gms.Ads.AdView>
{
    public static IPropertyMapper<BannerAd, BannerAdHandler> PropertyMapper = new PropertyMapper<BannerAd, BannerAdHandler>(ViewMapper)
    {
    };

    public BannerAdHandler() : base(PropertyMapper)
    {
    }

    protected override void DisconnectHandler(global::Android.Gms.Ads.AdView platformView)
    {
        platformView.Dispose();
        base.DisconnectHandler(platformView);
    }

    protected override global::Android.Gms.Ads.AdView CreatePlatformView()
    {
        var adView = new global::Android.Gms.Ads.AdView(Context);
        adView.AdSize = AdSize.Banner;
        adView.AdUnitId = VirtualView.AdUnitId;

        // The standard banner size is 50 dp tall, so the layout reserves exactly the ad's height.
        VirtualView.HeightRequest = 50;

        var adRequest = new AdRequest.Builder().Build();
        adView.LoadAd(adRequest);

        return adView;
    }
}
