/*
 * Shell subclass whose constructor only loads its XAML-defined layout.
 */
using Microsoft.Maui.Controls;

namespace TornMentEdition
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
