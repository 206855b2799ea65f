// Stand-in for the Android host, which can't run here: a console program run with Mono that does
// what Android and MainActivity do for the app, and no more. It gives Xamarin.Forms its platform
// services on one main loop, shows each page as it is pushed or popped, prints the loading dialog,
// the alerts (answered with their cancel button) and the links it would open, and starts the real
// App, keeping its Properties between runs. The Android head's ServiceMethods and SOAP proxy are
// compiled in.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Dependency(typeof(BrareVik.Droid.SystemResources))]
[assembly: Dependency(typeof(BrareVik.Droid.PropertiesStore))]
namespace BrareVik.Droid
{
    public static class Host
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Thread mainThread;

        static void Main()
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            var stopped = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            Start();
            stopped.Wait();
            Sleep();
        }

        /// <summary>
        /// Sends the app to sleep on the main loop, as Android does when it leaves the screen, and
        /// waits until its properties are saved.
        /// </summary>
        public static void Sleep()
        {
            Invoke(() => Application.Current.SendSleepAsync()).Wait();
        }

        /// <summary>
        /// Sets up the platform once, then creates a new App on the main loop and shows its first page.
        /// </summary>
        public static App Start()
        {
            if (mainThread == null)
            {
                mainThread = new Thread(Loop) { IsBackground = true, Name = "main" };
                mainThread.Start();
                Device.PlatformServices = new PlatformServices();
                Device.SetIdiom(TargetIdiom.Phone);
                MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Host), Page.AlertSignalName, (page, alert) =>
                {
                    Console.WriteLine("Alert: " + alert.Title + " | " + alert.Message + " [" + alert.Cancel + "]");
                    alert.SetResult(false);
                });
            }
            return Invoke(() =>
            {
                var app = new App();
                var nav = (NavigationPage)app.MainPage;
                nav.Pushed += (sender, e) =>
                {
                    var stack = nav.Navigation.NavigationStack;
                    ((IPageController)stack[stack.Count - 2]).SendDisappearing();
                    Show(e.Page);
                };
                nav.Popped += (sender, e) =>
                {
                    ((IPageController)e.Page).SendDisappearing();
                    Show(nav.CurrentPage);
                };
                Show(nav);
                Show(nav.CurrentPage);
                return app;
            });
        }

        static void Show(Page page)
        {
            ((IVisualElementController)page).IsPlatformEnabled = true;
            ((IPageController)page).SendAppearing();
        }

        /// <summary>
        /// Runs the function on the main loop and waits for its result.
        /// </summary>
        public static T Invoke<T>(Func<T> function)
        {
            if (Thread.CurrentThread == mainThread)
                return function();
            var result = new TaskCompletionSource<T>();
            queue.Add(() =>
            {
                try { result.SetResult(function()); }
                catch (Exception ex) { result.SetException(ex); }
            });
            return result.Task.GetAwaiter().GetResult();
        }

        public static void Invoke(Action action)
        {
            Invoke<object>(() => { action(); return null; });
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainLoopContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception ex) { Console.WriteLine("Unhandled exception: " + ex); }
            }
        }

        class MainLoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state)
            {
                queue.Add(() => callback(state));
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                Invoke(() => callback(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        class LoopTicker : Ticker
        {
            Timer timer;

            protected override void EnableTimer()
            {
                timer = new Timer(_ => queue.Add(() => SendSignals(-1)), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != mainThread;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action)
            {
                queue.Add(action);
            }

            public Ticker CreateTicker()
            {
                return new LoopTicker();
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                return 14;
            }

            public void OpenUriAction(Uri uri)
            {
                Console.WriteLine("Open: " + uri);
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => queue.Add(() =>
                {
                    if (timer != null && !callback())
                    {
                        timer.Dispose();
                        timer = null;
                    }
                }), null, interval, interval);
            }

            public string GetHash(string input) => throw new NotSupportedException();

            public string GetMD5Hash(string input) => throw new NotSupportedException();

            public Color GetNamedColor(string name) => throw new NotSupportedException();

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();

            public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => new ImageStore();

            public void QuitApplication() => throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The store that UriImageSource opens for its image cache. The host draws no images, so it
    /// holds none.
    /// </summary>
    class ImageStore : IIsolatedStorageFile
    {
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(true);

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);

        public Task CreateDirectoryAsync(string path) => throw new NotSupportedException();

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new NotSupportedException();

        public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access) => throw new NotSupportedException();

        public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share) => throw new NotSupportedException();
    }

    /// <summary>
    /// Keeps the app's Properties in one file beside the host's exe, as Android keeps them between
    /// runs: read when the app first asks for them, written when it is sent to sleep.
    /// </summary>
    public class PropertiesStore : IDeserializer
    {
        public static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "properties.json");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = File.Exists(FileName)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FileName))
                : new Dictionary<string, object>();
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            File.WriteAllText(FileName, JsonConvert.SerializeObject(properties));
            return Task.CompletedTask;
        }
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
