/*
 * Declares the code-behind for a ContentView whose only work is loading its XAML through
 * InitializeComponent.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using TornMentEdition.Entities;
using TornMentEdition.ViewModel;
using System.Net.Mail;

namespace TornMentEdition.ContentViews;

public partial class ContentAddMob : ContentView
{
	public ContentAddMob()
	{
        InitializeComponent();
    }
}
