/*
 * Lists every conference in the shared ViewModel.ConferenceList and lets the user filter the list
 * and open an entry. The search bar replaces the list's ItemsSource with a filtered view.
 * OnAppearing rebinds the full list and sets the placeholder language from
 * ViewModel.LanguageValue. OnDisappearing clears the search text, so the next visit starts
 * unfiltered. Tapping a row opens MainEventPage with that event's ID.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Acr.UserDialogs;

namespace BrareVik
{
    public partial class MoreEventsPage : ContentPage
    {
        public MoreEventsPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            lv.ItemsSource = ViewModel.ConferenceList.BriveBexEventList;
        }

        /// <summary>
        /// Blank or whitespace text restores the full list. Otherwise a row stays when its Title,
        /// DisplayedConference or emaildate contains the text, ignoring case, so "ath" keeps a
        /// title "Athens".
        /// </summary>
        void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            lv.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                lv.ItemsSource = ViewModel.ConferenceList.BriveBexEventList;
            else
                lv.ItemsSource = ViewModel.ConferenceList.BriveBexEventList.Where(i => i.Title.IndexOf(e.NewTextValue, 0, StringComparison.CurrentCultureIgnoreCase) != -1 || i.DisplayedConference.IndexOf(e.NewTextValue, 0, StringComparison.CurrentCultureIgnoreCase) != -1 || i.emaildate.IndexOf(e.NewTextValue, 0, StringComparison.CurrentCultureIgnoreCase) != -1);
            lv.EndRefresh();
        }

        protected override void OnAppearing()
        {
            if (lv != null)
            {
                lv.ItemsSource = null;
                lv.ItemsSource = ViewModel.ConferenceList.BriveBexEventList;

            }
            if (ViewModel.LanguageValue == "EN"){
                searchtext.Placeholder = "Search conference";
            }else{
                searchtext.Placeholder = "Αναζήτηση συνεδρίου";
            }
        }


        protected override void OnDisappearing()
        {
            searchtext.Text = string.Empty;
        }


        void NavBack(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e == null)
                return;
            // Clearing the selection lets the same row be tapped again.
            var eventtap = (sender as ListView).SelectedItem as ConferenceClass.BriveBexEventList;
            (sender as ListView).SelectedItem = null;
            Navigation.PushAsync(new MainEventPage(eventtap.ID), true);
        }
    }
}
