using Acr.UserDialogs;
using Android.App;
using Android.OS;

namespace BrareVik.Droid
{
    /// <summary>
    /// Started by SplashActivity: sets up Xamarin.Forms and the loading dialogs, then loads the app.
    /// </summary>
    [Activity(Label = "Norrivio Events", Icon = "@drawable/norrivioicon", Theme = "@style/MainTheme")]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            global::Xamarin.Forms.Forms.Init(this, bundle);
            UserDialogs.Init(this);
            LoadApplication(new App());
        }
    }
}
