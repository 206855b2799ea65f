using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace BrareVik
{
	public class App : Application
	{
		public App ()
		{
			// The first page is wrapped in a NavigationPage, so later pages can push and pop.
			SetupFirstPage (new NorrivioMainPage ());
		}

		void SetupFirstPage(Page firstPage){
			var navPage = new NavigationPage (firstPage);
			navPage.BarTextColor = Color.White;
			MainPage = navPage;
		}
		protected override void OnStart ()
		{
			// Handle when your app starts
		}

		protected override void OnSleep ()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume ()
		{
			// Handle when your app resumes
		}
	}
}
