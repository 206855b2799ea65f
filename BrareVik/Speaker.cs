/*
 * Holds a speaker's full name, company and job as plain settable strings.
 */
namespace BrareVik
{
    public class Speaker
    {
        public Speaker()
        {
        }

        public string FullName { get; set; }

        public string Company { get; set; }

        public string Job { get; set; }
    }
}
