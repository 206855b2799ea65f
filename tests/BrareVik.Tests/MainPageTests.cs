/*
 * Drives the app's main page end to end through the shared AppTest helpers: each test starts the
 * app against a local service (default data, a named data file, a generated file, or no service),
 * then reads labels, taps views and waits for pages or output. Tests that replace the service or
 * persist properties put the defaults back in finally blocks, so later tests in the collection
 * start from the same state. Timing-dependent checks use WaitFor or tolerant ranges instead of
 * exact values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using BrareVik.Droid;
using Xamarin.Forms;
using Xunit;

namespace BrareVik.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so tests sharing the single app host
    /// and service never overlap.
    /// </summary>
    [Collection("App")]
    public class MainPageTests : AppTest
    {
        /// <summary>
        /// Order is days, hours, minutes, seconds, so a whole countdown compares as one array.
        /// </summary>
        static string[] Countdown(Page page) => new[] { Text(page, "DaysLabel"), Text(page, "HrsLabel"), Text(page, "MinLabel"), Text(page, "SecLabel") };

        [Fact]
        public void StartShowsTheNextEventItsCountdownAndTheSecondEvent()
        {
            var page = StartApp();

            Assert.Contains("Loading: Φόρτωση εφαρμογής", Output);
            Assert.False(Named<View>(page, "ConnectionBg").IsVisible);
            Assert.Equal("Η υγεία στο επίκεντρο", Text(page, "eventTitle"));
            Assert.Equal("09:00 - 18:00\n10-12 Μαρτίου 2099", Text(page, "eventTime"));
            Assert.Equal("Μέχρι την λήξη", Text(page, "timerlabel"));
            Assert.Equal("Τεχνολογία για όλους", Text(page, "Label2Tablet"));
            Assert.Equal("1-2 Ιουνίου 2099", Text(page, "Label3Tablet"));
            // Days left until the first event closes at 18:00 on 12 March 2099; allowing one day
            // either way absorbs the moment the app took its own reading and rounding across
            // midnight.
            var days = (new DateTime(2099, 3, 12, 18, 0, 0) - DateTime.Now).Days;
            Assert.InRange(int.Parse(Text(page, "DaysLabel")), days - 1, days + 1);
            // A changed seconds label shows the countdown keeps ticking rather than being drawn
            // once.
            var second = Text(page, "SecLabel");
            WaitFor(() => page.FindByName<Label>("SecLabel").Text != second);
        }

        [Fact]
        public void WithoutTheServiceShowsTheNoConnectionOverlay()
        {
            // The overlay check needs the service unreachable; the finally block starts it again
            // for the next test.
            StopService();
            try
            {
                var page = StartApp();

                Assert.True(Named<View>(page, "ConnectionBg").IsVisible);
                Assert.Equal("Δεν υπάρχει σύνδεση στο διαδίκτυο. Προσπαθήστε αργότερα", Text(page, "connectionlabel"));
            }
            finally
            {
                StartService();
            }
        }

        [Fact]
        public void WhenEveryEventHasExpiredShowsTheOneThatExpiresLastWithZerosAndNoSecondEvent()
        {
            StartService("expired.json");
            try
            {
                var page = StartApp();

                Assert.Equal("Τρία χρόνια συνεδρίων", Text(page, "eventTitle"));
                Assert.Equal(new[] { "0", "0", "0", "0" }, Countdown(page));
                Assert.Equal("Δεν έχει οριστεί επόμενο συνέδριο.", Text(page, "Label2Tablet"));

                // The empty second tile is tapped before the title, and the expired event must
                // still open its detail page afterwards.
                Tap(page, "Label2Tablet");
                Tap(page, "eventTitle");
                Assert.Equal("Τρία χρόνια συνεδρίων", Text(WaitForPage<MainEventPage>(), "TabletLabel5"));
            }
            finally
            {
                StartService();
            }
        }

        [Fact]
        public void AnEventThatExpiredUnderASecondBeforeLoadingShowsZerosAndNoCountdown()
        {
            // Four seconds ahead, then truncated to whole seconds because the written format has
            // no fraction; for example 12:00:03.750 becomes 12:00:03, so the parsed expiry equals
            // this value exactly.
            var expiry = DateTime.UtcNow.AddSeconds(4);
            expiry = expiry.AddTicks(-(expiry.Ticks % TimeSpan.TicksPerSecond));
            // One event with a past start date and the expiry above, written to a temporary file
            // the service then serves.
            var data = Path.GetTempFileName();
            File.WriteAllText(data, "{ \"Events\": [ { \"ID\": 1, \"StartDate\": \"2020-01-01T09:00:00\", \"ExpirationDate\": \""
                + expiry.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) + "\", \"Attachments\": \"https://events.example/img/expo.png\" } ], \"Sites\": {} }");
            StartService(data);
            try
            {
                StartApp(); // the main loop runs before it is held
                // Started with its clock 300 ms past expiry, the app loads an event that ended
                // less than a second earlier.
                var page = StartApp(expiry.AddMilliseconds(300));

                // Past the first tick of a countdown, had one started.
                Thread.Sleep(1500);
                Assert.Equal(new[] { "0", "0", "0", "0" }, Countdown(page));
            }
            finally
            {
                // The default service is restored before deleting the file it was serving.
                StartService();
                File.Delete(data);
            }
        }

        [Fact]
        public void LanguageButtonSwitchesToEnglishAndPagesOpenedAfterFollow()
        {
            var page = StartApp();

            // The language label changes asynchronously, so the test waits before reading the
            // stored property on the host thread.
            Tap(page, "menu2label");
            WaitFor(() => page.FindByName<Label>("menu2label").Text == "EN");

            Assert.Equal("EN", Host.Invoke(() => Application.Current.Properties["Language"]));
            Assert.False(Named<View>(page, "menuGrid").IsVisible);
            Assert.Equal("Health at the centre", Text(page, "eventTitle"));
            Assert.Equal("9 am - 6 pm\n10-12 March 2099", Text(page, "eventTime"));
            Assert.Equal("Until closing time", Text(page, "timerlabel"));
            Assert.Equal("All conferences", Text(page, "Label1Tablet"));
            Assert.Equal("Technology for all", Text(page, "Label2Tablet"));

            // Pages opened after the switch follow English, shown by the search placeholder.
            Tap(page, "Label1Tablet");
            Assert.Equal("Search conference", Named<SearchBar>(WaitForPage<MoreEventsPage>(), "searchtext").Placeholder);

            // Tapping again returns to Greek, which also leaves the app in its default language
            // for later tests.
            Tap(page, "menu2label");
            WaitFor(() => page.FindByName<Label>("menu2label").Text == "ΕΛ");
            Assert.Equal("Η υγεία στο επίκεντρο", Text(page, "eventTitle"));
        }

        [Fact]
        public void LanguageIsKeptForTheNextStartOnceTheAppHasSlept()
        {
            var page = StartApp();
            Tap(page, "menu2label");
            WaitFor(() => page.FindByName<Label>("menu2label").Text == "EN");
            try
            {
                // Sleeping persists the properties, so the next start loads in English, down to
                // its loading message; the finally block removes the saved file so later starts
                // are Greek again.
                Host.Sleep();
                page = StartApp();

                Assert.Contains("Loading: Loading application", Output);
                Assert.Equal("EN", Text(page, "menu2label"));
                Assert.Equal("Health at the centre", Text(page, "eventTitle"));
            }
            finally
            {
                File.Delete(PropertiesStore.FileName);
            }
        }

        [Fact]
        public void OpenMenuIgnoresTheTilesUntilClosed()
        {
            var page = StartApp();
            var menu = WithText(page, "☰");

            Tap(menu);
            Assert.True(Named<View>(page, "menuGrid").IsVisible);
            // With the menu open, none of these tiles may navigate, so the current page stays the
            // same object.
            Tap(page, "eventTitle");
            Tap(page, "Label2Tablet");
            Tap(page, "Label1Tablet");
            Assert.Same(page, Current);

            Tap(menu);
            Assert.False(Named<View>(page, "menuGrid").IsVisible);
            // Once the menu closes, the same tile opens the detail page.
            Tap(page, "eventTitle");
            WaitForPage<MainEventPage>();
        }

        [Fact]
        public void CreditIsHandedToTheDevice()
        {
            var page = StartApp();

            // The credit link is not handled inside the app; opening it shows up as a line in the
            // host output.
            Tap(WithText(page, "© Developer"));

            WaitForOutput("Open: https://studio.example/");
        }
    }
}
