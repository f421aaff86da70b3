/*
 * Declares the Groups page with two private nested classes, each with an empty parameterless
 * constructor.
 */
using Microsoft.Maui.Controls;

namespace TornMentEdition.Forms;

public partial class Groups : ContentPage
{
    private sealed partial class fp
    {
        public fp()
        {
        }
    }

    private sealed class LocalScope
    {
        public LocalScope()
        {
        }
    }
}
