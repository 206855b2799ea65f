using System.Threading.Tasks;

namespace BrareVik
{
    // Interface the defines which methods should be implemented inside every platform
    public interface IServiceMethods
    {
        // Get all the events from the service
        Task GetConferences();

        // Get all the workshops of the given event from the service
        Task GetWorkShops(string SubSite, string languageValue);

        // Get all the speakers of the given event from the service
        Task GetSpeakers(string SubSite, string languageValue);

        // Get all the sessions of the given event from the service
        Task GetSessions(string SubSite, string languageValue);

        // Get the program of the event's session from the service
        Task GetPrograms(string SubSite, string sessionTitle, string languageValue);

        // Get the sponsors of the given event from the service
        Task GetSponsors(string SubSite);

    }
}
