/*
 * Opens the list pages reached from an event's tiles and from the main page's all-events label,
 * waits for each ListView named lv to be filled, and checks rows, search, sorting and grouping.
 * Taps on a row's labels lead to a page or to a printed alert.
 */
using System.Linq;
using BrareVik.Droid;
using Xamarin.Forms;
using Xunit;

namespace BrareVik.Tests
{
    [Collection("App")]
    public class ListTests : AppTest
    {
        /// <summary>
        /// Starts a fresh app, taps the named main-page label to open an event, then the named
        /// tile, and waits for the page type that tile pushes.
        /// </summary>
        static T OpenFromEvent<T>(string eventTapTarget, string tile) where T : Page
        {
            Tap(StartApp(), eventTapTarget);
            Tap(WaitForPage<MainEventPage>(), tile);
            return WaitForPage<T>();
        }

        static ListView Loaded(Page page)
        {
            var list = Named<ListView>(page, "lv");
            // ItemsSource stays null until the list is filled, which can happen after the page is
            // shown.
            WaitFor(() => list.ItemsSource != null);
            return list;
        }

        static object[] Items(ListView list) => Host.Invoke(() => list.ItemsSource.Cast<object>().ToArray());

        [Fact]
        public void AllConferencesListsEveryEventAndTheSearchFiltersIt()
        {
            Tap(StartApp(), "Label1Tablet");
            var page = WaitForPage<MoreEventsPage>();
            var list = Named<ListView>(page, "lv");
            var search = Named<SearchBar>(page, "searchtext");
            // Sorting the IDs makes the check independent of the order the list shows them in.
            int[] Shown() => Items(list).Cast<ConferenceClass.BriveBexEventList>().Select(e => e.ID).OrderBy(id => id).ToArray();

            Assert.Equal(new[] { 3, 7, 8 }, Shown());
            // Each assertion follows its Text change without waiting, so the filter has to apply
            // as the text is set; the one-space query brings all three events back.
            Host.Invoke(() => search.Text = "FORUM");
            Assert.Equal(new[] { 8 }, Shown());
            Host.Invoke(() => search.Text = "υγεία");
            Assert.Equal(new[] { 7 }, Shown());
            Host.Invoke(() => search.Text = "Μαΐου");
            Assert.Equal(new[] { 3 }, Shown());
            Host.Invoke(() => search.Text = " ");
            Assert.Equal(new[] { 3, 7, 8 }, Shown());

            TapRow(list, Items(list).Cast<ConferenceClass.BriveBexEventList>().Single(e => e.ID == 3));
            Assert.Equal("Η έκθεση της χρονιάς", Text(WaitForPage<MainEventPage>(), "TabletLabel5"));
        }

        [Fact]
        public void SessionsShowTheirOverviewAndSchedule()
        {
            var page = OpenFromEvent<SessionsPage>("eventTitle", "SceduleGrid");
            var list = Loaded(page);

            Assert.Equal("Ενότητες – Πρόγραμμα", Text(page, "titleLabel"));
            // Texts reads the row's labels in tree order: title, time, then the two action labels
            // with their surrounding spaces.
            Assert.Equal(new[] { "Καρδιολογία", "Ωρες διεξαγωγής : 10/03 09:00 - 13:00", " Περιγραφή ", " Πρόγραμμα " }, Texts(Row(list, 0)));

            Tap(WithText(Row(list, 0), " Περιγραφή "));
            var overview = WaitForPage<SessionOverviewPage>();
            Assert.Equal("<p>Νέες θεραπείες για την καρδιά.</p>", Html(overview));
            Back(overview);

            // The second session has no description: the alert is printed, yet a
            // SessionOverviewPage is still pushed and has to be left with Back.
            Tap(WithText(Row(list, 1), " Περιγραφή "));
            WaitForOutput("Alert: Δεν είναι διαθέσιμη | Η περιγραφή δεν έχει προστεθεί ακόμα για αυτήν την ενότητα [:(]");
            Back(WaitForPage<SessionOverviewPage>());

            Tap(WithText(Row(list, 0), " Πρόγραμμα "));
            var program = WaitForPage<ProgramPage>();
            Assert.Equal("Καρδιολογία", Text(program, "SessionLabel"));
            Assert.Equal(new[] { "Εναρκτήρια ομιλία", "Καρδιακή ανεπάρκεια" }, Items(Loaded(program)).Cast<Program>().Select(p => p.Title));
            Back(program);

            Tap(WithText(Row(list, 1), " Πρόγραμμα "));
            WaitForOutput("Alert: Δεν είναι διαθέσιμη | Το πρόγραμμα δεν έχει προστεθεί ακόμα για αυτό το συνέδριο [:(]");
        }

        [Fact]
        public void WorkshopsShowTitleCodeCostTimeSpeakerAndRoom()
        {
            var list = Loaded(OpenFromEvent<WorkShopsPage>("eventTitle", "WorkshopsGrid"));

            Assert.Equal(new[] { "Πρώτες βοήθειες", "WS-01", "20 €", "09:00-10:30", "Ζωή Λάμπρου", "Αίθουσα Γ" }, Texts(Row(list, 0)));
        }

        [Fact]
        public void SpeakersAreSortedByFullName()
        {
            var list = Loaded(OpenFromEvent<SpeakersPage>("eventTitle", "SpeakersGrid"));

            Assert.Equal(new[] { "Ανδρέας Κώτσης", "Ζωή Λάμπρου", "Μαρία Νικολάου" }, Items(list).Cast<Speaker>().Select(s => s.FullName));
        }

        [Fact]
        public void SponsorsAreGroupedByTierPriorityAndOpenTheirSite()
        {
            var list = Loaded(OpenFromEvent<SponsorsPage>("eventTitle", "SponsorsGrid"));
            var groups = Items(list).Cast<GroupedSponsorModel>().ToArray();

            // Each group is a GroupedSponsorModel that holds its sponsors; the Gold group comes
            // before the Silver one.
            Assert.Equal(new[] { "Gold Sponsors: Aegean Data, Orion Labs", "Silver Sponsors: Delta Print, Kyma Bank" }, groups.Select(g => g.LongName + ": " + string.Join(", ", g.Select(s => s.SponsorName))));

            Host.Invoke(() =>
            {
                // A sponsor without a Site opens nothing.
                list.SelectedItem = groups[1][0];
                // The arguments are the group and then the row within it, matching the item
                // selected just before; only the second tap, on Orion Labs, should print an Open
                // line.
                list.NotifyRowTapped(1, 0, null);
                list.SelectedItem = groups[0][1];
                list.NotifyRowTapped(0, 1, null);
            });
            WaitForOutput("Open: https://orion.example/");
        }

        [Fact]
        public void SponsorsOfAnEventWithoutThemAlertNotAvailable()
        {
            // The second event has no sponsors, so its sponsors page only raises the alert.
            OpenFromEvent<SponsorsPage>("Label2Tablet", "SponsorsGrid");

            WaitForOutput("Alert: Δεν είναι διαθέσιμη | Οι χορηγοί δεν έχουν προστεθεί ακόμα για αυτό το συνέδριο [:(]");
        }
    }
}
