/*
 * Fetches conference data from the SOAP proxy and stores it in static properties of ViewModel,
 * where shared Xamarin.Forms code reaches it through the IServiceMethods dependency registered
 * below. Each Get method makes one blocking proxy call and parses the returned JSON string with
 * Json.NET into the type its property expects. On any exception, the method sets that property to
 * null. All methods share the single proxy built in the constructor.
 */
using BrareVik.Droid.NorrivioService;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Dependency(typeof(BrareVik.Droid.ServiceMethods))]
namespace BrareVik.Droid
{
    public class ServiceMethods: IServiceMethods
    {
        /// <summary>
        /// Created once per ServiceMethods instance, so its address is fixed at construction and
        /// reused by every Get method.
        /// </summary>
        NorrivioService.Services service;
        public ServiceMethods()
        {
            // NORRIVIO_SERVICE_URL, where set, points the proxy at another address of the service.
            string url = System.Environment.GetEnvironmentVariable("NORRIVIO_SERVICE_URL");
            // When the variable is unset, GetEnvironmentVariable returns null and the proxy keeps
            // its built-in address.
            this.service = url == null ? new Services() : new Services(url);
        }
        /// <summary>
        /// There is no await here, so the network call and parsing finish before the returned Task
        /// completes.
        /// </summary>
        public async Task GetConferences()
        {
            try
            {
                // Invoke blocks until the server replies; a SOAP fault or network error throws and
                // is caught below.
                string events = service.GetAllEvents("YOUR_USERNAME", "YOUR_PASSWORD");
                ViewModel.ConferenceList = JsonConvert.DeserializeObject<ConferenceClass.RootObject>(events);
            }
            catch
            {
                // Null is the only failure signal for readers of ViewModel; the earlier list is
                // dropped, and the cause, whether network or JSON, is not kept.
                ViewModel.ConferenceList = null;
            }
            
           
            
        }

        public async Task GetWorkShops(string SubSite, string langValue)
        {
            try
            {
                string workshops = service.GetAllWorkShops(SubSite, langValue, "YOUR_USERNAME", "YOUR_PASSWORD");
                ViewModel.WorkShops = JsonConvert.DeserializeObject<List<WS>>(workshops);
            }
            catch
            {
                ViewModel.WorkShops = null;
            }
            
        }
        public async Task GetSpeakers(string SubSite, string langValue)
        {
            try
            {
                string speakers = service.GetAllSpeakers(SubSite, langValue, "YOUR_USERNAME", "YOUR_PASSWORD");
                ViewModel.Speakers = JsonConvert.DeserializeObject<List<Speaker>>(speakers);
            }
            catch
            {
                ViewModel.Speakers = null;
            }
            
        }

        public async Task GetSessions(string SubSite, string langValue)
        {
            try
            {
                string sessions = service.GetAllSessions(SubSite, langValue, "YOUR_USERNAME", "YOUR_PASSWORD");
                ViewModel.Sessions = JsonConvert.DeserializeObject<List<Session>>(sessions);
            }
            catch
            {
                ViewModel.Sessions = null;
            }
           
          
        }
        public async Task GetPrograms(string SubSite, string sessionTitle, string langValue)
        {
            try
            {
                // Unlike the other calls, the server also receives a session title, which narrows
                // the program to that session.
                string programs = service.GetProgram(SubSite, sessionTitle, langValue, "YOUR_USERNAME", "YOUR_PASSWORD");
                ViewModel.Programs = JsonConvert.DeserializeObject<List<Program>>(programs);
            }
            catch
            {
                ViewModel.Programs = null;
            }
           
        }
        public async Task GetSponsors(string SubSite)
        {
            try
            {
                var sponsors = service.GetSponsors(SubSite, "YOUR_USERNAME", "YOUR_PASSWORD");
                // Sponsors parse into a single SponsorsObject rather than a list.
                ViewModel.Sponsors = JsonConvert.DeserializeObject<SponsorsObject>(sponsors);
            }
            catch
            {
                ViewModel.Sponsors = null;
            }
            
        }
    }
}
