/*
 * Shows a conference's registration form in the frame web view, passing the title as the eventLib
 * query value. A loading dialog in the current language stays up until the frame raises Navigated,
 * and the back button pops the page.
 */
using System;

using Xamarin.Forms;
using Acr.UserDialogs;

namespace BrareVik
{
    public partial class RegisterPage : ContentPage
    {
        public RegisterPage(String title)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            if(ViewModel.LanguageValue == "EN"){
                UserDialogs.Instance.ShowLoading("Please wait ...", MaskType.Clear);
            }else{
                UserDialogs.Instance.ShowLoading("Παρακαλώ περιμένετε ...", MaskType.Clear);
            }
            frame.Navigated += (sender, e) =>
            {
                UserDialogs.Instance.HideLoading();
            };

            frame.Source = "https://events.example/registrationframe.aspx?eventLib="+title;
        }

        void NavBack(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }
    }
}
