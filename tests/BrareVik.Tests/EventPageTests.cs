/*
 * Opens events from the main page and checks what their event page shows and does: Greek labels by
 * default and English after the menu's language switch, tiles that lead to HTML pages,
 * registration, and social, map and credit links, which the host reports as printed Open lines.
 * Missing content shows up as a printed alert while the event page stays current.
 */
using System.Linq;
using BrareVik.Droid;
using Xamarin.Forms;
using Xunit;

namespace BrareVik.Tests
{
    [Collection("App")]
    public class EventPageTests : AppTest
    {
        /// <summary>
        /// Opens the top event by tapping the title label on a freshly started main page.
        /// </summary>
        static MainEventPage OpenTopEvent()
        {
            Tap(StartApp(), "eventTitle");
            return WaitForPage<MainEventPage>();
        }

        [Fact]
        public void TopEventOpensWithItsVenueColourAndIconsAndBackReturns()
        {
            var page = OpenTopEvent();

            Assert.Equal("Η υγεία στο επίκεντρο", Text(page, "TabletLabel5"));
            Assert.Equal("10-12 Μαρτίου 2099", Text(page, "TabletLabel1"));
            Assert.Equal("09:00 - 18:00", Text(page, "TabletLabel2"));
            Assert.Equal("Ξενοδοχείο Αστέρια", Text(page, "TabletLabel3"));
            Assert.Equal("Λεωφόρος Νίκης 5, Θεσσαλονίκη", Text(page, "TabletLabel4"));
            Assert.Equal("Εγγραφή", Named<Button>(page, "registerBtn").Text);
            Assert.Equal(Color.FromHex("#1A5276"), Host.Invoke(() => page.Content.BackgroundColor));
            Assert.NotNull(Named<Image>(page, "facebookIcon").Source);
            // The top event has a Facebook link but no LinkedIn one in the service data, so only
            // the first icon gets a source.
            Assert.Null(Named<Image>(page, "linkedinIcon").Source);

            Back(page);
            WaitForPage<NorrivioMainPage>();
        }

        [Fact]
        public void SecondEventOpensWithTheDefaultVenueAndNoSocialIcons()
        {
            // Label2Tablet opens the second event, which has the default venue, so tapping its
            // venue label below opens that venue's coordinates.
            Tap(StartApp(), "Label2Tablet");
            var page = WaitForPage<MainEventPage>();

            Assert.Equal("Τεχνολογία για όλους", Text(page, "TabletLabel5"));
            Assert.Equal("Ξενοδοχείο Divani Caravel", Text(page, "TabletLabel3"));
            Assert.All(new[] { "facebookIcon", "twitterIcon", "instagramIcon", "youtubeIcon", "linkedinIcon" }, icon => Assert.Null(Named<Image>(page, icon).Source));

            Tap(page, "TabletLabel3");
            WaitForOutput("Open: geo:0,0?q=37.9734015,23.7513981(Divani Caravel)");
        }

        [Fact]
        public void LanguageSwitchRelabelsTheEventPageAndTheMainPageFollows()
        {
            var page = OpenTopEvent();

            // ☰ opens the menu and menu2label switches the language; the wait polls until the
            // label itself reads EN, so a switch that finishes after Tap returns is still covered.
            Tap(WithText(page, "☰"));
            Tap(page, "menu2label");
            WaitFor(() => page.FindByName<Label>("menu2label").Text == "EN");

            Assert.Equal("Registration", Named<Button>(page, "registerBtn").Text);
            Assert.Equal("Overview", Text(page, "Label1"));
            Assert.Equal("Sessions\n–\nSchedule", Text(page, "Label2"));
            Assert.Equal("Health at the centre", Text(page, "TabletLabel5"));
            Assert.Equal("10-12 March 2099", Text(page, "TabletLabel1"));
            Assert.Equal("Asteria Hotel", Text(page, "TabletLabel3"));

            // A second tap on ☰ closes the menu, which the tiles need before they respond, as the
            // open-menu test shows.
            Tap(WithText(page, "☰"));
            Tap(page, "OverviewGrid");
            var overview = WaitForPage<OverviewPage>();
            Assert.Equal("Overview", Text(overview, "CategoryLabel"));
            Assert.Equal("<h1>Overview</h1><p>Three days on health.</p>", Html(overview));

            Back(overview);
            Back(WaitForPage<MainEventPage>());
            // Reached again through two Backs, the main page shows the English title, so the
            // switch reaches beyond the event page.
            Assert.Equal("Health at the centre", Text(WaitForPage<NorrivioMainPage>(), "eventTitle"));
        }

        [Fact]
        public void OverviewAndFaqShowTheEventsHtml()
        {
            var page = OpenTopEvent();

            Tap(page, "OverviewGrid");
            var overview = WaitForPage<OverviewPage>();
            // Both the overview and FAQ tiles open an OverviewPage, told apart here by
            // CategoryLabel and the HTML in its frame.
            Assert.Equal("Περιγραφή", Text(overview, "CategoryLabel"));
            Assert.Equal("<h1>Περιγραφή</h1><p>Τρεις ημέρες για την υγεία.</p>", Html(overview));

            Back(overview);
            Tap(WaitForPage<MainEventPage>(), "FaqGrid");
            var faq = WaitForPage<OverviewPage>();
            Assert.Equal("FAQ", Text(faq, "CategoryLabel"));
            Assert.Equal("<h1>Συχνές ερωτήσεις</h1><p>Η είσοδος είναι ελεύθερη.</p>", Html(faq));
        }

        [Fact]
        public void OverviewOfAnEventWithoutOneAlertsNotAvailable()
        {
            Tap(StartApp(), "Label2Tablet");
            var page = WaitForPage<MainEventPage>();

            Tap(page, "OverviewGrid");

            WaitForOutput("Alert: Δεν είναι διαθέσιμη | Η σύνοψη δεν έχει προστεθεί ακόμα για αυτό το συνέδριο [:(]");
            // The alert leaves navigation as it was: the event page is still current.
            Assert.Same(page, Current);
        }

        [Fact]
        public void OpenMenuIgnoresTheTilesAndRegistration()
        {
            var page = OpenTopEvent();

            Tap(WithText(page, "☰"));
            Assert.True(Named<View>(page, "menuGrid").IsVisible);
            // While the menu is open, these taps change nothing, so the same page stays current;
            // once the menu is closed, the overview tile works again.
            Tap(page, "OverviewGrid");
            Tap(page, "registerBtn");
            Assert.Same(page, Current);

            Tap(WithText(page, "☰"));
            Assert.False(Named<View>(page, "menuGrid").IsVisible);
            Tap(page, "OverviewGrid");
            WaitForPage<OverviewPage>();
        }

        [Fact]
        public void RegistrationShowsTheEventsFrameWhileItIsAhead()
        {
            var page = OpenTopEvent();

            Tap(page, "registerBtn");

            var register = WaitForPage<RegisterPage>();
            // An event still ahead opens RegisterPage with a URL frame carrying the event's
            // eventLib value, and the loading dialog is shown on the way.
            Assert.Equal("https://events.example/registrationframe.aspx?eventLib=summit2099", Host.Invoke(() => ((UrlWebViewSource)register.FindByName<WebView>("frame").Source).Url));
            Assert.Contains("Loading: Παρακαλώ περιμένετε ...", Output);
        }

        [Fact]
        public void RegistrationOfAPastEventAlertsNotActive()
        {
            // Label1Tablet opens the list of all events; event 3 is the past one, found by ID so
            // the row order does not matter.
            Tap(StartApp(), "Label1Tablet");
            var list = Named<ListView>(WaitForPage<MoreEventsPage>(), "lv");
            TapRow(list, Host.Invoke(() => list.ItemsSource.Cast<ConferenceClass.BriveBexEventList>().Single(e => e.ID == 3)));
            var page = WaitForPage<MainEventPage>();

            Tap(page, "registerBtn");

            WaitForOutput("Alert: Δεν είναι διαθέσιμη | Η εγγραφή για αυτό το συνέδριο δεν είναι ενεργή [:(]");
            Assert.Same(page, Current);
        }

        [Fact]
        public void SocialLinksMapAndCreditAreHandedToTheDevice()
        {
            var page = OpenTopEvent();

            foreach (var icon in new[] { "facebookIcon", "twitterIcon", "instagramIcon", "youtubeIcon" })
                Tap(page, icon);
            Tap(page, "TabletLabel3");
            Tap(WithText(page, "© Developer"));

            // WaitForOutput searches all recorded text, so these checks pass whatever order the
            // host printed the links in.
            foreach (var link in new[] { "facebook", "twitter", "instagram", "youtube" })
                WaitForOutput("Open: https://" + link + ".example/norrivio");
            WaitForOutput("Open: geo:0,0?q=40.6301,22.9417(Asteria Hotel)");
            WaitForOutput("Open: https://www.developer.example/");
        }
    }
}
