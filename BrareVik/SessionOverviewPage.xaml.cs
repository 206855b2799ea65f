using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrareVik
{
    public partial class SessionOverviewPage : ContentPage
    {
        // Instanciate and initialize SessionOverviewPage fields, showing the overview of the selected session
        public SessionOverviewPage(string overview)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            // Check if the selected session has overview
            if (overview == string.Empty)
            {
                if(ViewModel.LanguageValue == "EN")
                    DisplayAlert("Not available", "Overview for this session has not been added yet", ":(");
                else
                    DisplayAlert("Δεν είναι διαθέσιμη", "Η περιγραφή δεν έχει προστεθεί ακόμα για αυτήν την ενότητα", ":(");
            }

            // Select the correct language
            if (ViewModel.LanguageValue == "EN")
            {
                CategoryLabel.Text = "Overview";
            }
            else
            {
                CategoryLabel.Text = "Περιγραφή";
            }
            // The colour comes from ViewModel.EventColor, which is set elsewhere, because this
            // page receives only the overview text.
            if (ViewModel.EventColor != null)
            {
                CategoryGrid.BackgroundColor = Color.FromHex(ViewModel.EventColor);
            }
            else
            {
                CategoryGrid.BackgroundColor = Color.Black;
            }

            // Set the data that will be viewed
            var ss = new HtmlWebViewSource()
            {
                Html = overview
            };

            // Set the source of the web view
            frame.Source = ss;
        }

        // Navigate to the previous page
        void NavBack(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }
    }
}
