/*
 * Shows the workshop schedule for one conference, with the header colored from its AppColor hex
 * string, or black when that is null. The constructor shows a loading dialog and calls
 * GetWorkShops for the conference's SubSite and current language on a background task. Then, on
 * the main thread, it binds ViewModel.WorkShops to the list or, if that is null or empty, shows an
 * alert that no workshops are available.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Xml.Serialization;
using Acr.UserDialogs;

namespace BrareVik
{
	public partial class WorkShopsPage : ContentPage
	{
		public WorkShopsPage(ConferenceClass.BriveBexEventList Conf)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			if (ViewModel.LanguageValue == "EN")
            {
                titleLabel.Text = "Workshops schedule";
            }
            else
            {
                titleLabel.Text = "Πρόγραμμα workshops";
            }

			if (Conf.AppColor != null){
				CategoryGrid.BackgroundColor = Color.FromHex(Conf.AppColor);
			}
			else{
				CategoryGrid.BackgroundColor = Color.Black;
			}

			if(ViewModel.LanguageValue == "EN"){
				Device.BeginInvokeOnMainThread(() =>
				{
					UserDialogs.Instance.ShowLoading("Please wait ...", MaskType.Clear);
				});	
			}else{
				Device.BeginInvokeOnMainThread(() =>
				{
					UserDialogs.Instance.ShowLoading("Παρακαλώ περιμένετε ...", MaskType.Clear);
				});
			}

			Task.Run(() =>
			{
				DependencyService.Get<IServiceMethods>().GetWorkShops(Conf.SubSite, ViewModel.LanguageValue);
			}).ContinueWith(result => Device.BeginInvokeOnMainThread(() =>
			{
				// The result is read from ViewModel.WorkShops, not from the task, so a failed
				// fetch that leaves it empty ends in the alert.
				if(ViewModel.WorkShops != null && ViewModel.WorkShops.Count > 0){
					lv.ItemsSource = ViewModel.WorkShops;
				}
				else{
					if (ViewModel.LanguageValue == "EN"){
						DisplayAlert("Category not available", "Workshops for this conference has not been added yet", ":(");
					}
					else{
					    DisplayAlert("Δεν είναι διαθέσιμη", "Τα Workshops δεν έχουν προστεθεί ακόμα για αυτό το συνέδριο", ":(");

					}
				}
				UserDialogs.Instance.HideLoading();
			}));
		}

		void NavBack(object sender, EventArgs e)
		{
			Navigation.PopAsync(true);
		}

		void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Taps only clear the selection; rows open nothing.
			if (e == null)
				return;

			(sender as ListView).SelectedItem = null;
		}

		protected override void OnDisappearing()
		{
			// Returns the shared ViewModel.ConverterIndex to 0 whenever the page leaves the
			// screen.
			ViewModel.ConverterIndex = 0;
		}

	}
}
