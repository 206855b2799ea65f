using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrareVik
{
    public partial class SessionsPage : ContentPage
    {
        /// <summary>
        /// The event whose sessions are listed; ProgramPage also needs it.
        /// </summary>
        ConferenceClass.BriveBexEventList currentConf;
        /// <summary>
        /// Set once the first tap has cleared the selection, and reset in OnAppearing.
        /// </summary>
        bool selected;

        // Instanciate and initialize SessionsPage fields, get the available sessions
        public SessionsPage(ConferenceClass.BriveBexEventList Conf)
        {
           
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            currentConf = Conf;

            // Select the correct language 
            if (ViewModel.LanguageValue == "EN")
            {
                titleLabel.Text = "Sessions – Schedule";
            }
            else
            {
                titleLabel.Text = "Ενότητες – Πρόγραμμα";
            }

            // Get the color of the event to be displayed
            if (Conf.AppColor != null)
            {
                CategoryGrid.BackgroundColor = Color.FromHex(Conf.AppColor);
            }
            else
            {
                CategoryGrid.BackgroundColor = Color.Black;
            }

            // Display a message to the user while the server returns the requested content
            if (ViewModel.LanguageValue == "EN")
            {
                Device.BeginInvokeOnMainThread(() => { UserDialogs.Instance.ShowLoading("Please wait ...", MaskType.None); });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => { UserDialogs.Instance.ShowLoading("Παρακαλώ περιμένετε ...", MaskType.None); });
            }

            // Get the sessions of the conference that was selected

            Task.Run(() => { DependencyService.Get<IServiceMethods>().GetSessions(currentConf.SubSite, ViewModel.LanguageValue); }).ContinueWith((result) =>
            {
                // The continuation runs on a pool thread, so the ListView, the alert and the
                // loading dialog must be touched on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Fill the ListView with the previous requested sessions
                    if (ViewModel.Sessions != null && ViewModel.Sessions.Count > 0)
                    {
                        // The list is bound only when at least one session exists. An empty or
                        // null result shows the alert instead.
                        lv.ItemsSource = ViewModel.Sessions;
                    }
                    // Otherwise Display a Message
                    else
                    {
                        if (ViewModel.LanguageValue == "EN")
                        {
                            DisplayAlert("Category not available", "Parallel sections for this conference has not been added yet", ":(");
                        }
                        else
                        {
                            DisplayAlert("Δεν είναι διαθέσιμη", "Οι παράλληλες ενότητες δεν έχουν προστεθεί ακόμα για αυτό το συνέδριο", ":(");
                        }
                    }
                    // Hide the message that was previously displayed
                    UserDialogs.Instance.HideLoading();
                });
            });
        }

        // Button OnClickEvent Handlers -> Navigate to the page that corresponds to the Pressed Button.

        // Overview Button Pressed -> Navigate to the Overview Page
        void BtnOverview_Clicked(object sender, EventArgs e)
        {
            Button i = (Button)sender;
            // A CommandParameter that is not a Session yields null here and makes the next line
            // throw.
            var item = i.CommandParameter as Session;
            Navigation.PushAsync(new SessionOverviewPage(item.Overview), true);
        }

        // Program Button Pressed -> Navigate to the Program Page
        void BtnProgram_Clicked(object sender, EventArgs e)
        {
            Button i = (Button)sender;
            var item = i.CommandParameter as Session;
            // Title names the session for the program lookup, and DisplayedTitle is the caption
            // shown.
            Navigation.PushAsync(new ProgramPage(currentConf, item.Title, item.DisplayedTitle), true);
        }

        // Navigate to the previous page
        void NavBack(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }

        // Deselect the selected item
        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Returning early keeps a popped page from touching its ListView.
            if (e == null)
            {
                // This can sometimes be arrive when the page is popped
                return;
            }

            // Only the first tap after the page appears clears the highlight. Later taps leave it
            // selected.
            if (!selected)
            {
                ((ListView)sender).SelectedItem = null;
                selected = true;
            }
        }

        // Modify dependency field upon returning to the specefic page
        protected override void OnAppearing()
        {
            // Re-arms the one-time deselect in OnItemTapped each time the page is shown again.
            selected = false;
        }

        // Restore dependency field's default value upon deactivating the specefic page
        protected override void OnDisappearing()
        {
            // IndexColorConverter counts up from this value. Resetting it makes the next list
            // start alternating from the same shade.
            ViewModel.ConverterIndex = 0;
        }

    }
}
