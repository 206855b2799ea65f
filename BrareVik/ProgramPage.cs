/*
 * Shows the schedule of one conference session. The constructor tints the header with the event
 * color, shows a localized loading dialog and calls the GetPrograms service on a worker thread.
 * When the call ends, the list is filled from ViewModel.Programs on the main thread, or an alert
 * says no schedule exists.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace BrareVik
{

	public partial class ProgramPage : ContentPage
	{
		string sessiontitle;
		public ProgramPage (ConferenceClass.BriveBexEventList Conf, string st, string displayedTitle)
		{
			InitializeComponent ();
			NavigationPage.SetHasNavigationBar (this, false);
			sessiontitle = st;
			if (Conf.AppColor != null) {
				CategoryGrid.BackgroundColor = Color.FromHex (Conf.AppColor);
			} else {
				CategoryGrid.BackgroundColor = Color.Black;

			}
			SessionLabel.Text = displayedTitle;
			if (ViewModel.LanguageValue == "EN") {
				Device.BeginInvokeOnMainThread (() => {
					UserDialogs.Instance.ShowLoading("Please wait ...");
				});
			} else {
				Device.BeginInvokeOnMainThread (() => {
					UserDialogs.Instance.ShowLoading("Παρακαλώ περιμένετε ...");
				});
			}
			// ContinueWith runs whether the task finished or faulted, so the loading dialog is
			// hidden in both cases. The list comes from the shared ViewModel.Programs, not from a
			// value returned by the call.
			System.Threading.Tasks.Task.Run (() => {
				DependencyService.Get<IServiceMethods> ().GetPrograms (Conf.SubSite, sessiontitle, ViewModel.LanguageValue);
				return;
			}).ContinueWith (result => {
				Device.BeginInvokeOnMainThread (() => {
					if (ViewModel.Programs != null && ViewModel.Programs.Count > 0) {
						lv.ItemsSource = ViewModel.Programs;
					} else {
						if (ViewModel.LanguageValue == "EN") {
							DisplayAlert ("Category not available", "Schedule for this conference has not been added yet", ":(");
						} else {
							DisplayAlert ("Δεν είναι διαθέσιμη", "Το πρόγραμμα δεν έχει προστεθεί ακόμα για αυτό το συνέδριο", ":(");
						}
					}
					UserDialogs.Instance.HideLoading();
				});

			});

		}

		void NavBack (object sender, System.EventArgs e)
		{
			Navigation.PopAsync (true);

		}

		/// <summary>
		/// Clears the selection so no row stays highlighted and the same row can be tapped again.
		/// </summary>
		void OnItemTapped (object sender, ItemTappedEventArgs e)
		{
			if (e == null)
				return;
			((ListView)sender).SelectedItem = null;

		}

		protected override void OnDisappearing() {
			ViewModel.ConverterIndex = 0;
		}
	}
}
