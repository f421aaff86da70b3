using Microsoft.Maui.Controls;
using TornMentEdition.Helpers;
using System.Net.Mail;
using System.Text.Json;
using System.Net.Http.Json;
using System.Net.Http;
using Microsoft.Maui.Graphics;

using TornMentEdition.ConsultasAPI;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;

namespace TornMentEdition.Forms;

public partial class Jornadas : ContentPage
{


    /// <summary>
    /// Uses the 0.299/0.587/0.114 luma weights on 0–1 components, so the result also lies in 0–1.
    /// Pure red gives 0.299, which counts as dark.
    /// </summary>
    private bool IsStatusBarLight(Color barColor)
    {
        // Calcule a luminância da cor
        double luminance = 0.299 * barColor.Red + 0.587 * barColor.Green + 0.114 * barColor.Blue;

        // Se a luminância for menor que 0.5, então a cor é escura
        return luminance > 0.5;
    }


    /// <summary>
    /// Masking each shifted byte with 0xFF keeps every channel in 0–255 even when the int is
    /// negative. For example, 0xFF336699 gives alpha 1, red 0.2, green 0.4 and blue 0.6.
    /// </summary>
    private Color ConvertColor(int argbColor)
    {
        // Extrai os componentes ARGB do inteiro usando deslocamento de bits e máscaras
        float alpha = ((argbColor >> 24) & 0xFF) / 255f;
        float red = ((argbColor >> 16) & 0xFF) / 255f;
        float green = ((argbColor >> 8) & 0xFF) / 255f;
        float blue = (argbColor & 0xFF) / 255f;

        // Cria e retorna o objeto Color com os componentes ARGB
        return new Color(red, green, blue, alpha);
    }
}
