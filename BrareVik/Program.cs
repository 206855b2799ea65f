/*
 * Holds one schedule entry's title, speakers and time as plain settable strings.
 */
namespace BrareVik
{
    public class Program
    {

        public Program()
        {

        }

        public string Title { get; set; }

        public string Speakers { get; set; }

        public string Time { get; set; }
    }
}
