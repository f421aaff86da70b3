using Microsoft.Maui.Controls;

namespace TornMentEdition.Forms;

public partial class Groups : ContentPage
{
    private sealed partial class fp
    {
        /// <summary>
        /// Sets no state, so a new instance starts with default field values.
        /// </summary>
        public fp()
        {
        }
    }
}
