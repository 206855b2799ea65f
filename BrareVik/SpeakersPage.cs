/*
 * Lists a conference's speakers. The header gets the event color and a localized title, a loading
 * dialog shows, and GetSpeakers runs on a worker thread. Afterwards, on the main thread, the list
 * shows ViewModel.Speakers sorted by FullName, or an alert says none were added.
 */
using System;
using Xamarin.Forms;
using System.Linq;
using System.Dynamic;
using Acr.UserDialogs;

namespace BrareVik
{
	public partial class SpeakersPage : ContentPage
	{
		public SpeakersPage (ConferenceClass.BriveBexEventList Conf)
		{
			InitializeComponent ();
			NavigationPage.SetHasNavigationBar (this, false);
			if (Conf.AppColor != null) {
				CategoryGrid.BackgroundColor = Color.FromHex (Conf.AppColor);
			} else {
				CategoryGrid.BackgroundColor = Color.Black;

			}
			if (ViewModel.LanguageValue == "EN") {
				titleLabel.Text = "Speakers";
			} else {
				titleLabel.Text = "Ομιλητές";
			}
			if (ViewModel.LanguageValue == "EN") {
				Device.BeginInvokeOnMainThread (() => {
					UserDialogs.Instance.ShowLoading("Please wait ...");
				});
			} else {
				Device.BeginInvokeOnMainThread (() => {
					UserDialogs.Instance.ShowLoading("Παρακαλώ περιμένετε ...");
				});
			}
			System.Threading.Tasks.Task.Run (() => {
				DependencyService.Get<IServiceMethods> ().GetSpeakers (Conf.SubSite, ViewModel.LanguageValue);
				return;
			}).ContinueWith (result => {
				Device.BeginInvokeOnMainThread (() => {
					if (ViewModel.Speakers != null && ViewModel.Speakers.Count > 0) {
						// Binds a sorted copy, so the order of the shared ViewModel.Speakers list
						// is left unchanged.
						lv.ItemsSource = ViewModel.Speakers.OrderBy (x => x.FullName).ToList ();
					} else {
						if (ViewModel.LanguageValue == "EN") {
							DisplayAlert ("Category not available", "Speakers for this conference has not been added yet", ":(");
						} else {
							DisplayAlert ("Δεν είναι διαθέσιμη", "Οι ομιλητές δεν έχουν προστεθεί ακόμα για αυτό το συνέδριο", ":(");
						}
					}
					UserDialogs.Instance.HideLoading();
				});

			});
		}

		void NavBack (object sender, EventArgs e)
		{
			Navigation.PopAsync (true);

		}

		void OnItemTapped (object sender, ItemTappedEventArgs e)
		{
			if (e == null)
				return;
			((ListView)sender).SelectedItem = null;

		}

		/// <summary>
		/// ConverterIndex is a static value shared by every page, and this page sets it back to 0
		/// each time it leaves the screen.
		/// </summary>
		protected override void OnDisappearing() {
			ViewModel.ConverterIndex = 0;
		}
	}
}
