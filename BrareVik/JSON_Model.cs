/*
 * Holds conference records read from JSON, chooses which events the main page features, and
 * supplies two binding converters. Each BriveBexEventList event has Displayed* properties that
 * pick English or default text from the app's "Language" property. ViewModel keeps this event list
 * and the other fetched collections in static properties shared by all pages. SetUpMainPage needs
 * ConferenceList to be set first and stores its result, a MainModel, in MainSetUpValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BrareVik
{

	public class ConferenceClass
	{
		public class BriveBexEventList{
			public BriveBexEventList(){ }

			public string Title { get; set; }
			public string ConferenceMoto { get; set; }
			public string ExpirationDate { get; set; }
			public string StartDate { get; set; }
			public string emailtime { get; set; }
			public string SubSite { get; set; }
			public string AppColor { get; set; }
			public string emaildate { get; set; }
			public string Attachments { get; set; }
			public string Active { get; set; }
			public int ID { get; set; }
			public string Overview { get; set; }
			public string FAQ { get; set; }
			public string OverviewEN { get; set; }
			public string FAQEN { get; set; }
			public string Facebook { get; set; }
			public string Twitter { get; set; }
			public string Youtube { get; set; }
			public string LinkedIn { get; set; }
			public string Instagram { get; set; }
			public string emailtimeEN { get; set; }
			public string emaildateEN { get; set; }
			public string HotelNameEN { get; set; }
			public string HotelAddressEN { get; set; }
			public string HotelNameEL { get; set; }
			public string HotelAddressEL { get; set; }
			public string Lon { get; set; }
			public string Lat { get; set; }
			public string ConferenceMotoEN { get; set; }
			/// <summary>
			/// Returns ConferenceMotoEN only when the app property "Language" exists and equals
			/// "EN". A missing key or any other value falls back to ConferenceMoto. DisplayedDate
			/// and DisplayedTime below follow the same rule.
			/// </summary>
			public string DisplayedConference
			{

				get { 
					if (Application.Current.Properties.ContainsKey ("Language")) {
						if (Application.Current.Properties ["Language"].ToString () == "EN") {
							return ConferenceMotoEN;
						} else {
							return ConferenceMoto;
						}
					} else {
						return ConferenceMoto;
					}
				}

			}
			public string DisplayedDate
			{

				get { 
					if (Application.Current.Properties.ContainsKey ("Language")) {
						if (Application.Current.Properties ["Language"].ToString () == "EN") {
							return emaildateEN;
						} else {
							return emaildate;
						}
					} else {
						return emaildate;
					}
				}

			}
			public string DisplayedTime
			{

				get { 
					if (Application.Current.Properties.ContainsKey ("Language")) {
						if (Application.Current.Properties ["Language"].ToString () == "EN") {
							return emailtimeEN;
						} else {
							return emailtime;
						}
					} else {
						return emailtime;
					}
				}

			}
		}
		public class RootObject
		{
			public RootObject() { }

			public List<BriveBexEventList> BriveBexEventList { get; set; }
		}
	}
	/// <summary>
	/// Static state shared by all pages, so a value set from one page stays visible to every other
	/// page until it is set again.
	/// </summary>
	public static class ViewModel
	{
		public static ConferenceClass.RootObject ConferenceList { get; set; }
		public static List<Program> Programs {get; set;}
		public static List<WS> WorkShops  {get; set;}
		public static List<Speaker> Speakers {get; set;}
		public static List<Session> Sessions {get; set;}
		public static SponsorsObject Sponsors {get; set;}
		public static int ConverterIndex { get; set;}
		public static string LanguageValue { get; set; }
		public static bool FirstOpen { get; set; }
		public static MainModel MainSetUpValues {get;set;}
		public static string EventColor { get; set; }
		public static bool Reversed { get; set; }

		/// <summary>
		/// Fills the top and second slots of a new MainModel. Events that have not expired, sorted
		/// by StartDate, fill the slots in order. For example, with three events of which two are
		/// unexpired, the earlier-starting of those two is top and the other is second. With no
		/// unexpired event, the top slot falls back to an expired one.
		/// </summary>
		public static void SetUpMainPage()
		{

			// OrderBy compares StartDate as strings, so the order follows text comparison.
			// ExpirationDate is parsed with the en-CA culture, and ToLocalTime treats a value
			// without an offset as UTC.
			var TopTwoNotExpired = ConferenceList.BriveBexEventList.OrderBy(item => item.StartDate).Where(item => (DateTime.Parse(item.ExpirationDate, new System.Globalization.CultureInfo("en-CA")).ToLocalTime() > DateTime.Now)).ToList();
			MainModel mm = new MainModel ();
			if (TopTwoNotExpired.Count >= 1) {
				
				mm.TopEventTitle = TopTwoNotExpired[0].DisplayedConference;
				mm.TopEventTime = TopTwoNotExpired[0].DisplayedTime + "\n" + TopTwoNotExpired[0].DisplayedDate;
				mm.TopEventEnding = DateTime.Parse(TopTwoNotExpired[0].ExpirationDate, new System.Globalization.CultureInfo("en-CA")).ToLocalTime();
				mm.TopEventColor = TopTwoNotExpired[0].AppColor;
				mm.TopEventID = TopTwoNotExpired[0].ID;
				// Only the first image of the ';'-separated Attachments is used: "a.jpg;b.jpg"
				// gives "a.jpg", and a value with no ';' is used whole.
				mm.TopImage = TopTwoNotExpired[0].Attachments.Split (';') [0];

			}
			else
			{
				// Sorting by ExpirationDate text and taking the last element picks the event whose
				// expiration text sorts highest.
				var expired = ConferenceList.BriveBexEventList.OrderBy(item => item.ExpirationDate).ToList();
				mm.TopEventTitle = expired[expired.Count -1].DisplayedConference;
				mm.TopEventTime = expired[expired.Count -1].DisplayedTime + "\n" + expired[expired.Count -1].DisplayedDate;
				mm.TopEventEnding = DateTime.Parse(expired[expired.Count -1].ExpirationDate, new System.Globalization.CultureInfo("en-CA")).ToLocalTime();
				mm.TopEventColor = expired[expired.Count -1].AppColor;
				mm.TopEventID = expired[expired.Count -1].ID;
				mm.TopImage = expired[expired.Count -1].Attachments.Split (';') [0];

			}
			if (TopTwoNotExpired.Count > 1) {
				mm.SecondEventTitle = TopTwoNotExpired[1].DisplayedConference;
				mm.SecondEventColor = TopTwoNotExpired[1].AppColor;
				mm.SecondEventID = TopTwoNotExpired[1].ID;
				mm.SecondImage = TopTwoNotExpired[1].Attachments.Split (';') [0];
				mm.SecondEventTime = TopTwoNotExpired[1].DisplayedDate;
			
			} else {

				if (LanguageValue == "EN") {
					mm.SecondEventTitle = "Not set next congress.";
				} else {
					mm.SecondEventTitle = "Δεν έχει οριστεί επόμενο συνέδριο.";
				}
				mm.SecondEventColor = "#000000";
				// An ID of -1 marks an empty second slot. SecondImage and SecondEventTime stay
				// unset here.
				mm.SecondEventID = -1;
			}
			// List.Reverse changes the shared ConferenceList in place. The flag limits this to the
			// first call, so repeated calls don't flip the list back. The ordered queries above
			// build their own sequences and don't depend on this order.
			if (Reversed == false){
				ConferenceList.BriveBexEventList.Reverse ();
			}
			Reversed = true;
			MainSetUpValues = mm;
		}

	}
	public class MainModel
	{
		public MainModel(){}
		public string TopEventTitle { get; set; }
		public string TopEventTime { get; set; }
		public string SecondEventTitle { get; set; }
		public string SecondEventColor { get; set; }
		public DateTime TopEventEnding { get; set; }
		public string TopEventColor { get; set; }
		public int TopEventID { get; set; }
		public int SecondEventID { get; set; }
		public string TopImage { get; set; }
		public string SecondImage { get; set; }
		public string SecondEventTime { get; set; }
	}

	/// <summary>
	/// Turns a hex string such as "#000000" into a Color, and null or empty gives black.
	/// ConvertBack returns null, so the binding only works one way.
	/// </summary>
	public class StringToColorConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if(value != null)
			{
				if(string.IsNullOrEmpty(value.ToString()))
					return Color.Black;
				else
					return Color.FromHex(value.ToString());
			}
			return Color.Black;
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
	}


	public class WS
	{
		public WS(){}
		public string Title{ get; set; }
		public string Code{ get; set; }
		public string Cost{ get; set; }
		public string StartTime{ get; set; }
		public string EndTime{ get; set; }
		public int ID { get; set;}
		public string Speaker{ get; set; }
		public string Auditorium { get; set; }
	}

	/// <summary>
	/// Takes the whole WS object as the bound value and joins its times with a dash: "09:00" and
	/// "10:30" give "09:00-10:30". A null value gives an empty string.
	/// </summary>
	public class SetTimeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if(value != null)
			{
				WS workshop = value as WS;
				return workshop.StartTime+ "-" + workshop.EndTime;
			}
			return string.Empty;
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
	}
}
