// Stand-in for CommunityToolkit.Maui's IconTintColorBehavior (the package is not served here).
// It holds the tint colour of the icon it is attached to; there is no renderer to paint it.
namespace CommunityToolkit.Maui.Behaviors;

public class IconTintColorBehavior : Behavior<View>
{
    public static readonly BindableProperty TintColorProperty =
        BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior));

    public Color TintColor
    {
        get => (Color)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }

    View attached;

    // Bindings on the behavior read the item the view shows, as the view's own bindings do.
    protected override void OnAttachedTo(View bindable)
    {
        base.OnAttachedTo(bindable);
        attached = bindable;
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnViewBindingContextChanged;
    }

    protected override void OnDetachingFrom(View bindable)
    {
        bindable.BindingContextChanged -= OnViewBindingContextChanged;
        attached = null;
        BindingContext = null;
        base.OnDetachingFrom(bindable);
    }

    void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = attached.BindingContext;
}
