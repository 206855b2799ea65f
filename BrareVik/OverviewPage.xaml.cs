using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrareVik
{
    public partial class OverviewPage : ContentPage
    {
        // Instanciate and initialize OverviewPage fields, selecting the overview/FAQ according to what the user clicked
        public OverviewPage(ConferenceClass.BriveBexEventList Conf, string category)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            // Set the caption
		    CategoryLabel.Text = category;

            // Fill Html source with the conferences overview/FAQ depending on the requested data
            string htmlSource;
            // A null colour falls back to black. A non-null value must be a hex string that
            // Color.FromHex accepts.
            if (Conf.AppColor != null)
            {
                CategoryGrid.BackgroundColor = Color.FromHex(Conf.AppColor);
            }
            else
            {
                CategoryGrid.BackgroundColor = Color.Black;
            }
            // Both language captions are accepted, so the caller may pass either. Any other
            // caption falls through to the FAQ.
            if (category == "Overview" || category == "Περιγραφή")
            {  
                // The Greek content has no suffix and the English content ends in EN. The page
                // language, not the caption, decides which one is used.
                if(ViewModel.LanguageValue == "EN")
                    htmlSource = Conf.OverviewEN;
                else
                    htmlSource = Conf.Overview;
            }
            else
            {
                 if(ViewModel.LanguageValue == "EN")
                     htmlSource = Conf.FAQEN;
                else
                     htmlSource = Conf.FAQ;
            }
            
            // Add the contents to the HtmlWebView
            var ss = new HtmlWebViewSource()
            {
                Html = htmlSource
            };
            // The chosen text is rendered as HTML. A null field gives an empty view.
            frame.Source = ss;
            
        }

        // Navigate to the previous page
        void NavBack(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }
    }
}
