using BottomSheet;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.DependencyInjection;
using Plugin.Firebase.Auth;
using TornMentEdition.Data;
using TornMentEdition.Services;
using TornMentEdition.ViewModels;
using TornMentEdition.ViewModels.Helper;

namespace TornMentEdition.Forms
{
    public partial class Groups : ContentPage
    {

        #region Brain Region

        #region Declerations

        #region ViewModels


        #endregion


        #region Objects

        /// <summary>
        /// Nested, private and sealed, so only Groups can create instances and no type can derive
        /// from it. It declares no fields, so every instance carries no state.
        /// </summary>
        private sealed class LocalScope
        {
            /// <summary>
            /// Declaring this constructor with no parameters gives the same behaviour as the
            /// compiler-supplied default constructor.
            /// </summary>
            public LocalScope()
            {
            }
        }

        #endregion

        #region Variables

        #region Lists

        #endregion

        #region Get/Set
        #endregion

        #endregion

        #region Switches
        #endregion

        #endregion

        #endregion

        #region Heart Region

        #region Connstructors

        #endregion

        #region Event Functions

        #endregion

        #endregion
    }
}
