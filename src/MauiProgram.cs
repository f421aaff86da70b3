namespace TornMentEdition;

public static class MauiProgram
{
    /// <summary>
    /// What the phone calls to start the app.
    /// </summary>
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("uefa-bold.ttf", "uefaBold");
                fonts.AddFont("uefa-medium.ttf", "uefaMedium");
            });
#if ANDROID
        builder.ConfigureMauiHandlers(handlers =>
            handlers.AddHandler(typeof(BannerAd), typeof(Platforms.Android.BannerAdHandler)));
#endif
        return builder.Build();
    }
}
