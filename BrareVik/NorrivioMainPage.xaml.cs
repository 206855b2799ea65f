/*
 * Drives the start screen. It shows a loading dialog and fetches the conferences on a background
 * task. Then, on the main thread, it fills the page from ViewModel.MainSetUpValues and runs a
 * once-per-second countdown to the top event's end, or shows a no-connection panel if
 * ViewModel.ConferenceList is still null. The UI language is the "Language" entry in
 * Application.Current.Properties, "EN" or "ΕΛ"; language_MainPage_Setup applies it and
 * MenuSettings toggles it. While menuopen is true, the event taps do nothing.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Acr.UserDialogs;

namespace BrareVik
{
    public partial class NorrivioMainPage : ContentPage
    {
		/// <summary>
		/// True while the menu panel is shown; AnimatePanel flips it and MenuSettings clears it.
		/// </summary>
		private bool menuopen = false;
        /// <summary>
        /// Set when the top event has already ended, so the countdown shows zeros and no timer
        /// starts.
        /// </summary>
        private bool stopcounter = false;
        public NorrivioMainPage()
        {
            InitializeComponent();
            TabletSetUp();
            NavigationPage.SetHasNavigationBar(this, false);

            // A stored value other than "EN", or a missing entry, gives the Greek loading text.
            Device.BeginInvokeOnMainThread(() => {
                if(Application.Current.Properties.ContainsKey("Language")){
                    if(Application.Current.Properties["Language"].ToString() == "EN"){
                        UserDialogs.Instance.ShowLoading("Loading application", MaskType.Black);
                    }else{
                        UserDialogs.Instance.ShowLoading("Φόρτωση εφαρμογής", MaskType.Black);
                    }
                }else{
                    UserDialogs.Instance.ShowLoading("Φόρτωση εφαρμογής", MaskType.Black);
                }

            });
            // The continuation runs after the fetch ends, whether or not it threw. Success is
            // judged only by ViewModel.ConferenceList being non-null.
            Task.Run(() =>
            {
                DependencyService.Get<IServiceMethods>().GetConferences();
            }).ContinueWith(result => Device.BeginInvokeOnMainThread(() =>
            {
                if (ViewModel.ConferenceList != null)
                {
                    // SetUpMainPage runs before language_MainPage_Setup, which reads the
                    // MainSetUpValues titles and times.
                    ViewModel.SetUpMainPage();
                    language_MainPage_Setup();
                    BindingContext = ViewModel.MainSetUpValues;

                    // Rebuilt from its parts, so the end keeps whole seconds and drops any
                    // fraction.
                    DateTime enddate = new DateTime(ViewModel.MainSetUpValues.TopEventEnding.Year, ViewModel.MainSetUpValues.TopEventEnding.Month, ViewModel.MainSetUpValues.TopEventEnding.Day,
                                                     ViewModel.MainSetUpValues.TopEventEnding.Hour, ViewModel.MainSetUpValues.TopEventEnding.Minute, ViewModel.MainSetUpValues.TopEventEnding.Second);

                    // The parts of a TimeSpan share its sign. An end 1 day 2 hours ahead gives
                    // Days 1 and Hours 2. An end already passed gives a negative span, whose
                    // parts all read zero when it passed less than a second ago.
                    TimeSpan t = enddate.Subtract(DateTime.Now);

                    if(t < TimeSpan.Zero){
                        stopcounter = true;
                    }else{
                        stopcounter = false;
                    }
                    if (t.Hours < 0)
                    {
                        stopcounter = true;
                    }
                    if (t.Minutes < 0)
                    {
                        stopcounter = true;
                    }
                    if (t.Seconds < 0)
                    {
                        stopcounter = true;
                    }

                    if (stopcounter == false){
                        DaysLabel.Text = t.Days.ToString();
                        HrsLabel.Text = t.Hours.ToString();
                        MinLabel.Text = t.Minutes.ToString();
                        SecLabel.Text = t.Seconds.ToString();


                        // Each tick recomputes the span from the clock instead of counting down,
                        // so a late tick doesn't drift. Returning false stops the timer, which
                        // happens when every part reads zero.
                        Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                        {
                            TimeSpan s = enddate.Subtract(DateTime.Now);
                            DaysLabel.Text = s.Days.ToString();
                            HrsLabel.Text = s.Hours.ToString();
                            MinLabel.Text = s.Minutes.ToString();
                            SecLabel.Text = s.Seconds.ToString();
                            if (s.Days == 0 && s.Hours == 0 && s.Minutes == 0 && s.Seconds == 0)
                            {
                                return false;
                            }
                            else { return true; }

                        });

                        
                    }else{
                        DaysLabel.Text = "0";
                        HrsLabel.Text = "0";
                        MinLabel.Text = "0";
                        SecLabel.Text = "0";
                    }
                    ConnectionBg.IsVisible = false;
                }
                else
                {
                    // Shown when the fetch left ConferenceList null. The message follows the
                    // stored language, Greek by default.
                    ConnectionBg.IsVisible = true;
                    if(Application.Current.Properties.ContainsKey("Language")){
                        if(Application.Current.Properties["Language"].ToString() == "EN"){
                            connectionlabel.Text = "No internet access. Please try again later";
                        }else{
                            connectionlabel.Text = "Δεν υπάρχει σύνδεση στο διαδίκτυο. Προσπαθήστε αργότερα";
                        }
                    }else{
                        connectionlabel.Text = "Δεν υπάρχει σύνδεση στο διαδίκτυο. Προσπαθήστε αργότερα";
                    }
                }
                // Runs on both branches, closing the dialog opened at the start of the
                // constructor.
                UserDialogs.Instance.HideLoading();
            }));
        }

        /// <summary>
        /// Applies the stored language to the page. A missing entry is seeded as "ΕΛ", and
        /// menu2label shows the current code. ViewModel.LanguageValue is set before SetUpMainPage
        /// is rerun, so the titles and times come out in that language.
        /// </summary>
        void language_MainPage_Setup(){
            if(Application.Current.Properties.ContainsKey("Language")){
                menu2label.Text = Application.Current.Properties["Language"].ToString();
                
            }else{
                menu2label.Text = "ΕΛ";
                Application.Current.Properties["Language"] = menu2label.Text;
            }

            ViewModel.LanguageValue = Application.Current.Properties["Language"].ToString();
            ViewModel.SetUpMainPage();

            if (Application.Current.Properties["Language"].ToString() == "EN"){
                timerlabel.Text = "Until closing time";
                Label1Tablet.Text = "All conferences";
            }else{
                timerlabel.Text = "Μέχρι την λήξη";
                Label1Tablet.Text = "Όλα τα συνέδρια";
            }

            eventTitle.Text = ViewModel.MainSetUpValues.TopEventTitle;
            Label2Tablet.Text = ViewModel.MainSetUpValues.SecondEventTitle;
            eventTime.Text = ViewModel.MainSetUpValues.TopEventTime;
            Label3Tablet.Text = ViewModel.MainSetUpValues.SecondEventTime;

            // The service's placeholder for a missing second event, in either language, is
            // replaced with the text for the current language.
            if(ViewModel.MainSetUpValues != null){
                if (ViewModel.MainSetUpValues.SecondEventTitle == "Δεν έχει οριστεί επόμενο συνέδριο." || ViewModel.MainSetUpValues.SecondEventTitle == "Not set next congress."){
                    if(ViewModel.LanguageValue == "EN"){
                        Label2Tablet.Text = "No next conference date set.";
                    }else{
                        Label2Tablet.Text = "Δεν έχει οριστεί επόμενο συνέδριο.";
                    }
                }
            }
        }

        /// <summary>
        /// Plays a 100 ms press pulse, then flips the language between "EN" and "ΕΛ", stores it,
        /// reapplies it and closes the menu.
        /// </summary>
        async void MenuSettings(object sender, EventArgs e)
        {
            await menu2.ScaleTo(.95, 50, Easing.CubicOut);
            await menu2.ScaleTo(1, 50, Easing.CubicIn);
            if(menu2label.Text == "ΕΛ"){
                menu2label.Text = "EN";
                Application.Current.Properties["Language"] = "EN";
                
            }else{
                menu2label.Text = "ΕΛ";
                Application.Current.Properties["Language"] = "ΕΛ";
            }

            language_MainPage_Setup();

            menuopen = false;
            menuGrid.IsVisible = false;
        }


        /// <summary>
        /// On tablets only, the top row is fixed at 300 units tall and the labels are enlarged.
        /// </summary>
        void TabletSetUp(){
            if (Device.Idiom == TargetIdiom.Tablet){
                TabletRow.Height = new GridLength(300.0);
                Label1Tablet.FontSize = 24;
                Label2Tablet.FontSize = 24;
                Label3Tablet.FontSize = 22;
                eventTime.FontSize = 28;
                eventTitle.FontSize = 35;
            }
        }
        /// <summary>
        /// Matches the menu grid's visibility to menuopen. The first appearance only sets
        /// ViewModel.FirstOpen, because the constructor's continuation applies the language. Later
        /// appearances, such as returning from a pushed page, apply it again to pick up any change.
        /// </summary>
        protected override void OnAppearing()
        {
            if (!menuopen)
            {
                menuGrid.IsVisible = false;
            }
            else
            {
                menuGrid.IsVisible = true;
            }
            if (ViewModel.FirstOpen)
            {
                language_MainPage_Setup();
            }else{
                ViewModel.FirstOpen = true;
            }
        }

        /// <summary>
        /// Ignored while the menu is open.
        /// </summary>
        void MoreEventTapped(object sender, EventArgs e)
        {
            if (!menuopen)
            {
                Navigation.PushAsync(new MoreEventsPage(), true);
            }
        }

        void MenuTapped(object sender, EventArgs e)
        {
            AnimatePanel();
        }

        void EventTapped(object sender, EventArgs e)
        {
            if (!menuopen)
            {
                    // An ID of -1 means there is no top event, so nothing opens.
                    if(ViewModel.MainSetUpValues.TopEventID != -1){
                        Navigation.PushAsync(new MainEventPage(ViewModel.MainSetUpValues.TopEventID), true);
                    }
            }
        }

        void SecondEventTapped(object sender, EventArgs e)
        {
            if (!menuopen)
            {
                    // Same rule as EventTapped, for the second event.
                    if(ViewModel.MainSetUpValues.SecondEventID != -1){
                        Navigation.PushAsync(new MainEventPage(ViewModel.MainSetUpValues.SecondEventID), true);
                    }

            }
        }

        /// <summary>
        /// Opens a fixed web address outside the app.
        /// </summary>
        void ciTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://studio.example/"));
        }

        /// <summary>
        /// Toggles the menu by fading menuGrid and menu2 in or out and flipping menuopen. The fades
        /// are not awaited, so IsVisible is set at once; on closing, the grid disappears before its
        /// 200 ms fade-out runs.
        /// </summary>
        void AnimatePanel()
        {
            if (!menuopen)
            {
                menuGrid.FadeTo(1, 200, null);
                menu2.FadeTo(1, 250, Easing.CubicOut);
                menuopen = true;
            }
            else
            {
                menu2.FadeTo(0, 250, Easing.CubicOut);
                menuGrid.FadeTo(0, 200, null);
                menuopen = false;
            }

            if (!menuopen)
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
