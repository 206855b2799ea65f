/*
 * Shows the splash theme at launch, then starts MainActivity; NoHistory keeps this activity off
 * the back stack, so Back does not return to it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace BrareVik.Droid
{
    [Activity(Label = "Norrivio Events", Icon = "@drawable/norrivioicon", Theme = "@style/Splash", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, NoHistory = true, MainLauncher = true)]
    public class SplashActivity : Activity
    {
        public SplashActivity() : base() { }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Blocks the UI thread for one second so the splash stays visible before MainActivity
            // opens.
            System.Threading.Thread.Sleep(1000);
            Intent intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
        }
    }
}
