/*
 * Shows one conference event, picked by ID from the shared view model, as a tile menu with venue,
 * date and social links, and keeps its labels in English or Greek. The constructor fixes the
 * event, applies tablet sizes, fills the labels through languageSetup and binds the page to the
 * event. languageSetup reads and writes the stored "Language" property and copies it into
 * ViewModel.LanguageValue, which the tap handlers later read to pick texts and alerts. The open
 * flag is shared by AnimatePanel and every tile handler: while the menu panel is open, tile taps
 * and the register button do nothing.
 */
using System;
using System.Linq;
using System.Globalization;
using Xamarin.Forms;

namespace BrareVik
{
    public partial class MainEventPage : ContentPage
    {
        /// <summary>
        /// The event record taken from the shared list; the page edits it in place and also uses it
        /// as its binding context.
        /// </summary>
        private ConferenceClass.BriveBexEventList CurrentEvent;
        /// <summary>
        /// True while the menu panel is shown; it starts false, and AnimatePanel is the only method
        /// that changes it.
        /// </summary>
        private bool open;
        public MainEventPage(int EventID)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            TabletSetUp();
            // First throws if no event has this ID, so the caller must pass an ID that is in the
            // list.
            CurrentEvent = ViewModel.ConferenceList.BriveBexEventList.Where(x => x.ID == EventID).First();
            // Keeps only the text before the first ';' on the shared record, for example
            // "a.pdf;b.pdf" becomes "a.pdf"; a string with no ';' stays the same.
            CurrentEvent.Attachments = CurrentEvent.Attachments.Split(';')[0];

            languageSetup();

            // Clearing an icon's image for a missing link hides that link, so its tap handler
            // cannot get a null address.
            if (CurrentEvent.Facebook == null)
            {
                facebookIcon.Source = null;
            }
            if (CurrentEvent.Twitter == null)
            {
                twitterIcon.Source = null;
            }
            if (CurrentEvent.Instagram == null)
            {
                instagramIcon.Source = null;
            }
            if (CurrentEvent.Youtube == null)
            {
                youtubeIcon.Source = null;
            }
            if (CurrentEvent.LinkedIn == null)
            {
                linkedinIcon.Source = null;
            }

            // Publishes the event's colour to the shared view model before the page is bound.
            ViewModel.EventColor = CurrentEvent.AppColor;
            this.BindingContext = CurrentEvent;

            // At construction open still holds its default of false, so the menu grid starts
            // hidden.
            if (open == false)
            {
                menuGrid.IsVisible = false;
            }
            else
            {
                menuGrid.IsVisible = true;
            }

        }

        void languageSetup()
        {
            // On first run the key is absent, so Greek ("ΕΛ") becomes the default and is saved;
            // any stored value other than "EN" gives the Greek texts.
            if (Application.Current.Properties.ContainsKey("Language"))
            {
                menu2label.Text = Application.Current.Properties["Language"].ToString();
            }
            else
            {
                menu2label.Text = "ΕΛ";
                Application.Current.Properties["Language"] = menu2label.Text;
            }

            if (Application.Current.Properties["Language"].ToString() == "EN")
            {

                // Whether to use the event's own hotel text depends on the name in the shown
                // language; without it the default venue is shown.
                if (CurrentEvent.HotelNameEN != null)
                {
                    TabletLabel3.Text = CurrentEvent.HotelNameEN;
                    TabletLabel4.Text = CurrentEvent.HotelAddressEN;
                } else
                {
                    TabletLabel3.Text = "Divani Caravel Hotel";
                    TabletLabel4.Text = "Vasileos Alexandrou 2, Athens (map)";
                }




                registerBtn.Text = "Registration";
                Label1.Text = "Overview";
                Label2.Text = "Sessions\n–\nSchedule";
                Label3.Text = "Workshops schedule";
                Label4.Text = "Speakers";
                Label5.Text = "Sponsors";
                Label6.Text = "FAQ";
               
            }
            else
            {
                if (CurrentEvent.HotelNameEL != null) {
                    TabletLabel3.Text = CurrentEvent.HotelNameEL;
                    TabletLabel4.Text = CurrentEvent.HotelAddressEL;
                } else
                {
                    TabletLabel3.Text = "Ξενοδοχείο Divani Caravel";
                    TabletLabel4.Text = "Λεωφόρος Βασιλέως Αλεξάνδρου 2 Αθήνα, 161 21 (Xάρτης)";
                }
                registerBtn.Text = "Εγγραφή";
                Label1.Text = "Περιγραφή";
                Label2.Text = "Ενότητες\n–\nΠρόγραμμα";
                Label3.Text = "Πρόγραμμα workshops";
                Label4.Text = "Ομιλητές";
                Label5.Text = "Χορηγοί";
                Label6.Text = "FAQ";
                
            }

            // Tile handlers read this value and not the property, so it has to be refreshed every
            // time the language changes.
            ViewModel.LanguageValue = Application.Current.Properties["Language"].ToString();
            TabletLabel5.Text = CurrentEvent.DisplayedConference;
            TabletLabel1.Text = CurrentEvent.DisplayedDate;
            TabletLabel2.Text = CurrentEvent.DisplayedTime;
        }

        /// <summary>
        /// Switches the language by reading the menu label's text, saves the choice in the
        /// application properties, then rebuilds every label through languageSetup.
        /// </summary>
        async void MenuSettings(object sender, EventArgs e)
        {

            // The two 50 ms scales make a short press pulse; they are awaited, so the switch
            // happens after it.
            await menu2.ScaleTo(0.95, 50, Easing.CubicOut);
            await menu2.ScaleTo(1, 50, Easing.CubicIn);

            if (menu2label.Text == "ΕΛ")
            {
                menu2label.Text = "EN";
                Application.Current.Properties["Language"] = "EN";
            }
            else
            {
                menu2label.Text = "ΕΛ";
                Application.Current.Properties["Language"] = "ΕΛ";
            }
            languageSetup();
        }

        /// <summary>
        /// Only on tablets does it enlarge the fonts, the three grid rows and the social panel; it
        /// uses no event data, so running it before CurrentEvent is set is fine.
        /// </summary>
        private void TabletSetUp()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                TabletLabel1.FontSize = 20;
                TabletLabel2.FontSize = 20;
                TabletLabel3.FontSize = 16;
                TabletLabel4.FontSize = 16;
                TabletLabel5.FontSize = 60;
                TabletRow1.Height = new GridLength(240);
                TabletRow2.Height = new GridLength(240);
                TabletRow3.Height = new GridLength(240);
                socialpanel.HeightRequest = 60;
            }
        }

        void NavBack(System.Object sender, System.EventArgs e)
        {
            Navigation.PopAsync();
        }

        /// <summary>
        /// Opens registration only while the menu panel is closed and the event's expiration time
        /// is still ahead.
        /// </summary>
        void RegisterBtn(System.Object sender, System.EventArgs e)
        {

            if (open == false)
            {

                // Parsing with en-US puts the month first, so "03/04/2030" means 4 March; the
                // result is then converted to local time before it is compared with the device
                // clock.
                DateTime ExpiratinDate = Convert.ToDateTime(CurrentEvent.ExpirationDate, new CultureInfo("en-US")).ToLocalTime();
                if (ExpiratinDate > DateTime.Now)
                {
                    Navigation.PushAsync(new RegisterPage(CurrentEvent.SubSite));
                } else
                {
                    // The alert language follows the value that languageSetup stored, not the
                    // label text.
                    if (ViewModel.LanguageValue == "EN")
                    {
                        DisplayAlert("Not available", "Registration for this conference is not active", ":(");
                    } else
                    {
                        DisplayAlert("Δεν είναι διαθέσιμη", "Η εγγραφή για αυτό το συνέδριο δεν είναι ενεργή", ":(");
                    }

                }
                
            }

        }

        /// <summary>
        /// Opens a fixed web address, whatever the event or the panel state.
        /// </summary>
        void ciTapped(System.Object sender, System.EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://www.developer.example/"));

        }

        /// <summary>
        /// Like the other tile handlers, it ignores taps while the panel is open, plays a 0.95-to-1
        /// pulse lasting about 100 ms, and navigates only after that, passing the whole event to
        /// the next page.
        /// </summary>
        async void SpeakersTapped(object sender, EventArgs e)
        {
            if (open == false)
            {

                await SpeakersGrid.ScaleTo(0.95, 50, Easing.CubicOut);
                await SpeakersGrid.ScaleTo(1, 50, Easing.CubicIn);

                await Navigation.PushAsync(new SpeakersPage(CurrentEvent));
            }
        }

        async void SceduleTapped(object sender, EventArgs e)
        {

            if (open == false)
            {
                await SceduleGrid.ScaleTo(0.95, 50, Easing.CubicOut);
                await SceduleGrid.ScaleTo(1, 50, Easing.CubicIn);

                await Navigation.PushAsync(new SessionsPage(CurrentEvent));
            }
        }

        async void SponsorsTapped(object sender, EventArgs e)
        {
            if (open == false)
            {
                await SponsorsGrid.ScaleTo(0.95, 50, Easing.CubicOut);
                await SponsorsGrid.ScaleTo(1, 50, Easing.CubicIn);

                await Navigation.PushAsync(new SponsorsPage(CurrentEvent));
            }
        }

        async void WorkshopsTapped(object sender, EventArgs e)
        {
            if (open == false)
            {
                await WorkshopsGrid.ScaleTo(0.95, 50, Easing.CubicOut);
                await WorkshopsGrid.ScaleTo(1, 50, Easing.CubicIn);

                await Navigation.PushAsync(new WorkShopsPage(CurrentEvent));
            }

        }

        /// <summary>
        /// Opens the overview only when the text for the current language exists (OverviewEN for
        /// "EN", Overview otherwise), with a title in that language; otherwise it shows an alert.
        /// </summary>
        async void OverviewTapped(object sender, EventArgs e)
        {
            if (open == false)
            {
                await OverviewGrid.ScaleTo(0.95, 50, Easing.CubicOut);
                await OverviewGrid.ScaleTo(1, 50, Easing.CubicIn);

                if (ViewModel.LanguageValue == "EN")
                {
                    if (CurrentEvent.OverviewEN != null)
                    {
                        await Navigation.PushAsync(new OverviewPage(CurrentEvent, "Overview"));
                    }
                    else
                    {
                        await DisplayAlert("Category not available", "Overview for this conference has not been added yet", ":(");
                    }
                }
                else
                {
                    if (CurrentEvent.Overview != null)
                    {
                        await Navigation.PushAsync(new OverviewPage(CurrentEvent, "Περιγραφή"));
                    }
                    else
                    {
                        await DisplayAlert("Δεν είναι διαθέσιμη", "Η σύνοψη δεν έχει προστεθεί ακόμα για αυτό το συνέδριο", ":(");
                    }
                }
            }
        }

        /// <summary>
        /// Checks FAQEN or FAQ in the same way as the overview, and opens the same overview page
        /// with the title "FAQ" in both languages.
        /// </summary>
        async void FaqTapped(object sender, EventArgs e)
        {
            if (open == false)
            {
                await FaqGrid.ScaleTo(0.95, 50, Easing.CubicOut);
                await FaqGrid.ScaleTo(1, 50, Easing.CubicIn);

                if (ViewModel.LanguageValue == "EN")
                {
                    if (CurrentEvent.FAQEN != null)
                    {
                        await Navigation.PushAsync(new OverviewPage(CurrentEvent, "FAQ"));
                    }
                    else
                    {
                        await DisplayAlert("Category not available", "FAQ for this conference has not been added yet", ":(");
                    }
                }
                else
                {
                    if (CurrentEvent.FAQ != null)
                    {
                        await Navigation.PushAsync(new OverviewPage(CurrentEvent, "FAQ"));
                    }
                    else
                    {
                        await DisplayAlert("Δεν είναι διαθέσιμη", "Το FAQ δεν έχει προστεθεί ακόμα για αυτό το συνέδριο", ":(");
                    }
                }
            }
        }

        /// <summary>
        /// Each tap flips the panel between shown and hidden.
        /// </summary>
        void MenuTapped(object sender, EventArgs e)
        {
            AnimatePanel();
        }

        /// <summary>
        /// Only reachable when the link is non-null, because the constructor clears the icon
        /// otherwise; a malformed address makes the Uri constructor throw.
        /// </summary>
        void facebookTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri(CurrentEvent.Facebook));
        }

        void youtubeTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri(CurrentEvent.Youtube));
        }

        void instagramTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri(CurrentEvent.Instagram));
        }

        void linkedinTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri(CurrentEvent.LinkedIn));
        }

        void twitterTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri(CurrentEvent.Twitter));
        }

        /// <summary>
        /// Builds a map link from the event's English hotel name and coordinates, or from a fixed
        /// name and fixed coordinates when HotelNameEN is null.
        /// </summary>
        void MapTapped(object sender, EventArgs e)
        {
            string url = string.Empty;
            if (CurrentEvent.HotelNameEN != null)
            {
                if (Device.OS == TargetPlatform.iOS)
                {
                    // On iOS the name is the query and the coordinates go in sll, for example
                    // q=Hall&sll=37.9,23.7.
                    url = $"http://maps.apple.com/maps?q={CurrentEvent.HotelNameEN}&sll={CurrentEvent.Lat},{CurrentEvent.Lon}";
                }
                else
                {
                    // Elsewhere a geo: URI puts the coordinates in the query and the name in
                    // parentheses, for example geo:0,0?q=37.9,23.7(Hall).
                    url = $"geo:0,0?q={CurrentEvent.Lat},{CurrentEvent.Lon}({CurrentEvent.HotelNameEN})";
                }
            } else
            {
                if (Device.OS == TargetPlatform.iOS)
                {
                    url = "http://maps.apple.com/maps?q=Divani+Caravel&sll=37.9734015,23.7513981";
                }
                else
                {
                    url = $"geo:0,0?q=37.9734015,23.7513981(Divani Caravel)";
                }
            }
            // The event name is inserted into the URL unescaped, and the Uri constructor throws if
            // the result is not a valid URI.
            Device.OpenUri(new System.Uri(url));

        }

        /// <summary>
        /// Toggles open and fades the menu grid and the language button in or out; the fades are
        /// not awaited, so the method returns at once.
        /// </summary>
        void AnimatePanel()
        {
            if (open == false)
            {
                menuGrid.FadeTo(1, 200, null);
                menu2.FadeTo(1, 250, Easing.CubicOut);

                open = true;
            }
            else
            {
                menu2.FadeTo(0, 250, Easing.CubicOut);
                menuGrid.FadeTo(0, 200, null);                
                open = false;
            }

            // Visibility changes right away, so when the panel closes, the grid is hidden before
            // its 200 ms fade-out can be seen, and when it opens, it is visible while it fades in.
            if (open == false)
            {
                menuGrid.IsVisible = false;
            }
            else
            {
                menuGrid.IsVisible = true;
            }
        }
    }
}
