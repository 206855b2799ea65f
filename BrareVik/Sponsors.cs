/*
 * Shows a conference's sponsors grouped under their categories and opens a sponsor's site when it
 * is tapped. After GetSponsors runs on a worker thread, ViewModel.Sponsors supplies the sponsor
 * list (Item1) and the category list (Item2). On the main thread these become GroupedSponsorModel
 * groups in the list view. The classes below are the data shapes for that response and for the
 * groups.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Linq;
using System.Collections.ObjectModel;
using Acr.UserDialogs;

namespace BrareVik
{
	public partial class SponsorsPage : ContentPage
	{
		public SponsorsPage (ConferenceClass.BriveBexEventList Conf)
		{
			InitializeComponent ();
			NavigationPage.SetHasNavigationBar (this, false);
			if (Conf.AppColor != null) {
				CategoryGrid.BackgroundColor = Color.FromHex (Conf.AppColor);
			} else {
				CategoryGrid.BackgroundColor = Color.Black;
			}
			if (ViewModel.LanguageValue == "EN") {
				titleLabel.Text = "Sponsors";
			} else {
				titleLabel.Text = "Χορηγοί";
			}

			grouped = new ObservableCollection<GroupedSponsorModel> ();
			List<Item2> cat = new List<Item2> ();
			List<Item1> sp = new List<Item1> ();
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
				DependencyService.Get<IServiceMethods> ().GetSponsors (Conf.SubSite);
				return;
			}).ContinueWith (result => {
				Device.BeginInvokeOnMainThread (() => {
					// Only the sponsor list is checked for entries. With sponsors but no
					// categories, the list shows no groups.
					if (ViewModel.Sponsors != null && ViewModel.Sponsors.Item1.Count > 0) {
						cat = ViewModel.Sponsors.Item2;
						sp = ViewModel.Sponsors.Item1;
						// Categories sorted by Priority set the group order, and sponsors sorted
						// by name set the order inside each group. For example, categories Gold
						// (1) and Silver (2), with sponsors C and A in Gold and B in Silver, yield
						// Gold [A, C] and Silver [B]. A sponsor whose SponsorType equals no
						// category Title is left out.
						cat = cat.OrderBy (item => item.Priority).ToList();
						sp = sp.OrderBy (sponsor => sponsor.SponsorName).ToList();
						foreach (var x in cat) {
							grouped.Add (new GroupedSponsorModel () { LongName = x.Title });

							var singles = sp.Where (w => w.SponsorType == x.Title);

							foreach (var single in singles) {
								// Each sponsor is added as a new Item1 copy of its four fields to
								// the group just created for this category.
								grouped.Single (s => s.LongName == x.Title).Add (new Item1 () { SponsorName = single.SponsorName, SponsorType = single.SponsorType, URL = single.URL , Site = single.Site});
							}
						}
						lv.ItemsSource = grouped;
					} else {
						if (ViewModel.LanguageValue == "EN") {
							DisplayAlert ("Category not available", "Sponsors for this conference has not been added yet", ":(");
						} else {
							DisplayAlert ("Δεν είναι διαθέσιμη", "Οι χορηγοί δεν έχουν προστεθεί ακόμα για αυτό το συνέδριο", ":(");
						}
					}
					UserDialogs.Instance.HideLoading();
				});

			});
		}

		ObservableCollection<GroupedSponsorModel> grouped {get;set;}

		void NavBack (object sender, EventArgs e)
		{
			Navigation.PopAsync (true);

		}

		void OnItemTapped (object sender, ItemTappedEventArgs e)
		{
			if (e == null)
				return;

			// Opens Site, not URL. A Site that is missing or not an absolute URI opens nothing.
			var mItem = ((ListView)sender).SelectedItem as Item1;
			string Key = mItem.Site;
			Uri site;
			if (Uri.TryCreate (Key, UriKind.Absolute, out site))
				Device.OpenUri (site);
			((ListView)sender).SelectedItem = null;
		}
	}

	/// <summary>
	/// One list group: the collection holds the group's sponsors, and LongName holds the category
	/// title the group was built for.
	/// </summary>
	public class GroupedSponsorModel : ObservableCollection<Item1>
	{
		public GroupedSponsorModel() { }

		public string LongName { get; set; }
	}
	public class Item1
	{
		//ctor
		public Item1() { }

		public string SponsorName { get; set; }
		public string URL { get; set; }
		public string SponsorType { get; set; }
		public string Site { get; set; }
	}
	public class Item2
	{
		//ctor
		public Item2() { }

		public string Title { get; set; }
		public int Priority { get; set; }
	}
	/// <summary>
	/// The sponsors response: Item1 holds the sponsors and Item2 their categories, matched through
	/// SponsorType and Title.
	/// </summary>
	public class SponsorsObject
	{
		//ctor
		public SponsorsObject() { }

		public List<Item1> Item1 { get; set; }
		public List<Item2> Item2 { get; set; }
	}
}
