using Microsoft.Maui.Controls;

namespace TornMentEdition.Forms;

public partial class Groups : ContentPage
{
    private sealed partial class fu
    {
    }
}
