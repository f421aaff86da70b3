// Part of the phone stand-in: the phone's services that the plain net10.0 MAUI leaves
// unimplemented (app data folder, browser, app info, named font sizes, handlers).
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;

namespace TornMentEdition.Host;

/// <summary>
/// The app's private folders, under one home folder.
/// </summary>
sealed class PhoneFileSystem : IFileSystem
{
    public PhoneFileSystem(string home)
    {
        AppDataDirectory = Directory.CreateDirectory(Path.Combine(home, "data")).FullName;
        CacheDirectory = Directory.CreateDirectory(Path.Combine(home, "cache")).FullName;
    }

    public string CacheDirectory { get; }
    public string AppDataDirectory { get; }
    public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new FileNotFoundException(filename);
    public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(false);
}

/// <summary>
/// The browser: prints the address it is asked to open.
/// </summary>
sealed class PhoneBrowser : IBrowser
{
    public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
    {
        Phone.Print("browser: " + uri);
        return Task.FromResult(true);
    }
}

/// <summary>
/// The installed app's identity.
/// </summary>
sealed class PhoneAppInfo : IAppInfo
{
    public string PackageName => "com.tornmentedition.app";
    public string Name => "TornMentEdition";
    public string VersionString => "1.0";
    public Version Version => new(1, 0);
    public string BuildString => "1";
    public void ShowSettingsUI() { }
    public AppTheme RequestedTheme => AppTheme.Light;
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
}

/// <summary>
/// The device: an Android phone.
/// </summary>
sealed class PhoneDeviceInfo : IDeviceInfo
{
    public string Model => "Phone";
    public string Manufacturer => "Stand-in";
    public string Name => "Phone";
    public string VersionString => "14";
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

/// <summary>
/// Named font sizes ("Title", "Small"...) in device units.
/// </summary>
sealed class PhoneFontSizes : IFontNamedSizeService
{
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        NamedSize.Micro => 10,
        NamedSize.Small => 12,
        NamedSize.Medium => 16,
        NamedSize.Large => 20,
        NamedSize.Title => 24,
        NamedSize.Subtitle => 18,
        NamedSize.Header => 14,
        NamedSize.Caption => 12,
        _ => 14,
    };
}

/// <summary>
/// A handler with no screen: it gives the window and the pages their context (so alerts reach
/// the phone) and finishes each navigation a NavigationPage asks for.
/// </summary>
sealed class PhoneHandler : IViewHandler
{
    public PhoneHandler(IMauiContext context) => MauiContext = context;

    public IMauiContext MauiContext { get; private set; }
    public IElement VirtualView { get; private set; }
    IView IViewHandler.VirtualView => VirtualView as IView;
    public object PlatformView => null;
    public object ContainerView => null;
    public bool HasContainer { get; set; }

    public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
    public void SetVirtualView(IElement view) => VirtualView = view;
    public void UpdateValue(string property) { }

    public void Invoke(string command, object args = null)
    {
        if (command == nameof(IStackNavigation.RequestNavigation) && args is NavigationRequest request)
        {
            // A page shown gets its handler at once, as the phone's renderer gives it one.
            foreach (var page in request.NavigationStack.OfType<Page>().Where(p => p.Handler == null))
                page.Handler = new PhoneHandler(MauiContext);
            ((IStackNavigation)VirtualView).NavigationFinished(request.NavigationStack);
        }
    }

    public void DisconnectHandler() { }
    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
    public void PlatformArrange(Rect frame) { }
}
