/*
 * Holds app-wide settings as static, publicly settable properties on the partial App class: a
 * league code, a language code, colors, logo image file names, an ad unit id, message ids, two
 * integer parameters and a reload flag. Being static, each property holds one value shared by
 * every page for the life of the process, and any code can overwrite it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace TornMentEdition
{
    public partial class App : Application
    {
        #region Globals

        public static int _utctime { get; set; } = 0;    
        public static string _AppLiga { get; set; } = "ELC";    
        public static string _AppLang { get; set; } = "en";
        /// <summary>
        /// Color.FromArgb parses the hex string, so "#ffffff" gives opaque white.
        /// </summary>
        public static Color _AppHeaderColor { get; set; } = Color.FromArgb("#ffffff");        
        public static string _AppMainLogo { get; set; } = "championshiptextimg.png";
        public static string _AppMainLogo2 { get; set; } = "testept.png";
        public static string _AppLogoDetail { get; set; } = "";
        /// <summary>
        /// The selected and unselected buttons use the same two colors swapped: selected is #ffd600
        /// with #004ea0 text, and unselected is the reverse.
        /// </summary>
        public static Color _ColorBtnSel { get; set; } = Color.FromArgb("#ffd600");
        public static Color _ColorBtnSelText { get; set; } = Color.FromArgb("#004ea0");
        public static Color _ColorBtnUnSel { get; set; } = Color.FromArgb("#004ea0");            
        public static Color _ColorBtnUnSelText { get; set; } = Color.FromArgb("#ffd600");
        public static Color _ColorLineOne { get; set; } = Color.FromArgb("#283271");        
        public static Color _ColorLineTwo { get; set; } = Color.FromArgb("#B69B40");            
        public static Color _ColorLineTree { get; set; } = Color.FromArgb("#536076");
        public static Color _StatusBarColor { get; set; } = Color.FromArgb("#283271");        
        public static string _AppAdsId { get; set; } = "ca-app-pub-0000000000000000/0000000000";
        public static Color _BottomSliderColor { get; set; } = Color.FromArgb("#283271");
        public static int _MessageId { get; set; } = 0;
        public static int GetMessageId { get; set; } = 0;
        /// <summary>
        /// With no initializer, ParamInt and ParamInt2 start at 0, the default for int.
        /// </summary>
        public static int ParamInt { get; set; }
        public static int ParamInt2 { get; set; }
        public static bool ParamReloadApp { get; set; } = false;

        #endregion
    }
}
