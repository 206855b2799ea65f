/*
 * Builds each test's app from shared static state: the static constructor picks a free loopback
 * port, publishes the service address and starts the service process, and every test then starts a
 * fresh App through StartApp. Forms objects are only touched through Host.Invoke, so reads and
 * taps run on the host's main loop. Recorder captures the console, so waits and assertions can
 * match the host's printed lines. The host, port and recorder are static and shared, so tests run
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BrareVik.Droid;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrareVik.Tests
{
    /// <summary>
    /// xunit creates one Service for every class in the "App" collection and disposes it after the
    /// last of them, which kills the service process.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppTest.Service>
    {
    }

    /// <summary>
    /// Starts the real App in the stand-in Android host, against the stand-in service, and acts on it as
    /// a user would. What the host prints (loading dialog, alerts, opened links) is recorded.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        static readonly Recorder output = new Recorder(Console.Out);
        static readonly int port;
        static Process service;

        /// <summary>
        /// Runs before anything in AppTest is first used, so console output is captured before the
        /// host prints anything and the service is listening before the first app starts.
        /// </summary>
        static AppTest()
        {
            Console.SetOut(output);
            // Binding to port 0 lets the operating system choose a free port; the listener is
            // stopped at once so the service can bind the same number.
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable("NORRIVIO_SERVICE_URL", "http://127.0.0.1:" + port + "/mobile/services.asmx");
            StartService();
        }

        protected static void StartService(string dataFile = null)
        {
            StopService();
            // Five levels up from the test output folder, for example
            // tests/BrareVik.Tests/bin/Debug/<framework>, is the folder that holds both tests and
            // stubs.
            var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            var dll = Directory.GetFiles(Path.Combine(root, "stubs/NorrivioService/bin"), "NorrivioService.dll", SearchOption.AllDirectories).First();
            var arguments = "\"" + dll + "\" --urls http://127.0.0.1:" + port;
            if (dataFile != null)
                arguments += " --data \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile) + "\"";
            // Both streams are redirected and read asynchronously by handlers that drop each line,
            // so the child's pipes keep being emptied while it runs.
            service = Process.Start(new ProcessStartInfo("dotnet", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            service.OutputDataReceived += (sender, e) => { };
            service.ErrorDataReceived += (sender, e) => { };
            service.BeginOutputReadLine();
            service.BeginErrorReadLine();
            // The poll runs on the test thread because the first call comes from the static
            // constructor, before Host.Start has created a main loop that Invoke could queue onto.
            WaitFor(() =>
            {
                try { using (new TcpClient("127.0.0.1", port)) return true; }
                catch (SocketException) { return false; }
            }, onMain: false);
        }

        protected static void StopService()
        {
            if (service == null)
                return;
            service.Kill();
            service.WaitForExit();
            service = null;
        }

        /// <summary>
        /// Starts the app as a new process would: the shared view model starts empty. A busy main loop
        /// holds the events it loads back until holdMainLoopUntil (UTC), once the loop runs.
        /// </summary>
        protected static NorrivioMainPage StartApp(DateTime holdMainLoopUntil = default)
        {
            // These statics outlive each App, so they are reset to what a new process would hold.
            ViewModel.ConferenceList = null;
            ViewModel.LanguageValue = null;
            ViewModel.FirstOpen = false;
            ViewModel.Reversed = false;
            output.Clear();
            if (holdMainLoopUntil == default)
                Host.Start();
            else
                Host.Invoke(() =>
                {
                    Host.Start();
                    while (DateTime.UtcNow < holdMainLoopUntil)
                        Thread.Sleep(10);
                });
            // The app counts as started once the host has printed that its loading dialog is
            // hidden.
            WaitForOutput("Loading hidden");
            return (NorrivioMainPage)Current;
        }

        protected static Page Current => Host.Invoke(() => ((NavigationPage)Application.Current.MainPage).CurrentPage);

        protected static T WaitForPage<T>() where T : Page
        {
            WaitFor(() => Current is T);
            return (T)Current;
        }

        /// <summary>
        /// Polls every 50 ms for up to 30 seconds, evaluating the condition on the main loop unless
        /// onMain is false, and on timeout puts the recorded output into the exception.
        /// </summary>
        protected static void WaitFor(Func<bool> condition, bool onMain = true)
        {
            var deadline = DateTime.Now.AddSeconds(30);
            while (!(onMain ? Host.Invoke(condition) : condition()))
            {
                if (DateTime.Now > deadline)
                    throw new TimeoutException("Condition not met. Output:\n" + output.Text);
                Thread.Sleep(50);
            }
        }

        protected static void WaitForOutput(string text)
        {
            WaitFor(() => output.Text.Contains(text), onMain: false);
        }

        protected static string Output => output.Text;

        protected static T Named<T>(Page page, string name) => Host.Invoke(() => page.FindByName<T>(name));

        protected static string Text(Page page, string name) => Named<Label>(page, name).Text;

        /// <summary>
        /// Taps the view as a finger would: the nearest tap recognizer from the view up, or the button.
        /// </summary>
        protected static void Tap(View view)
        {
            Host.Invoke(() =>
            {
                if (view is Button button)
                {
                    ((IButtonController)button).SendClicked();
                    return;
                }
                // Fires the first TapGestureRecognizer found from the view up through its parents,
                // passing the element that owns it; for example, a label inside a tile grid fires
                // the grid's recognizer.
                for (Element e = view; e != null; e = e.Parent)
                {
                    var tap = (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                    if (tap != null)
                    {
                        tap.SendTapped((View)e);
                        return;
                    }
                }
                throw new InvalidOperationException("Nothing to tap");
            });
        }

        protected static string Html(Page page) => Host.Invoke(() => ((HtmlWebViewSource)page.FindByName<WebView>("frame").Source).Html);

        protected static void Tap(Page page, string name) => Tap(Named<View>(page, name));

        /// <summary>
        /// The first label or button that shows the text, under the element.
        /// </summary>
        protected static View WithText(Element root, string text) => Host.Invoke(() => (View)Tree(root).First(e => (e as Label)?.Text == text || (e as Button)?.Text == text));

        protected static string[] Texts(Element root) => Host.Invoke(() => Tree(root).Select(e => (e as Label)?.Text ?? (e as Button)?.Text).Where(t => t != null).ToArray());

        /// <summary>
        /// Yields the element first and then each logical child's subtree in order, so WithText
        /// returns the earliest match in a depth-first walk.
        /// </summary>
        static IEnumerable<Element> Tree(Element element) => new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Tree));

        protected static void Back(Page page)
        {
            Tap(WithText(page, "‹"));
        }

        protected static void TapRow(ListView list, object item)
        {
            Host.Invoke(() =>
            {
                list.SelectedItem = item;
                list.NotifyRowTapped(list.ItemsSource.Cast<object>().ToList().IndexOf(item), null);
            });
        }

        protected static Cell Row(ListView list, int index) => Host.Invoke(() => ((ITemplatedItemsView<Cell>)list).TemplatedItems[index]);

        public void Dispose()
        {
            // The main loop prints exceptions instead of throwing them, so a test fails here if
            // one appeared since its StartApp cleared the output.
            Assert.DoesNotContain("Unhandled exception", Output);
        }

        /// <summary>
        /// Stops the stand-in service once every test has run.
        /// </summary>
        public class Service : IDisposable
        {
            public void Dispose() => StopService();
        }

        class Recorder : TextWriter
        {
            readonly TextWriter inner;
            readonly StringBuilder text = new StringBuilder();

            public Recorder(TextWriter inner)
            {
                this.inner = inner;
            }

            public override Encoding Encoding => Encoding.UTF8;

            public string Text
            {
                // Locked because the main loop writes while the test thread reads and clears.
                get { lock (text) return text.ToString(); }
            }

            public void Clear()
            {
                lock (text) text.Clear();
            }

            /// <summary>
            /// TextWriter routes its string and line overloads down to this method one character at
            /// a time, so this single override records every write.
            /// </summary>
            public override void Write(char value)
            {
                lock (text) text.Append(value);
                inner.Write(value);
            }
        }
    }
}
