using Microsoft.Maui.Controls;
using TornMentEdition.Classes.ApiServices;
using TornMentEdition.Classes.DataManagement;
using TornMentEdition.Classes.GeneralUtils;
using TornMentEdition.Classes.ListItemViewModels;
using TornMentEdition.Resources;
using TornMentEdition.Services;

namespace TornMentEdition.Forms
{
    public partial class PredictionsDetails : ContentPage
    {
    }
}
