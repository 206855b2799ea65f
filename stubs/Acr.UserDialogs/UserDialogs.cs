// Replacement for the Acr.UserDialogs package, which is not served here: only the members that
// BrareVik calls. Its default instance writes the loading state to the console.
using System;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black,
        Clear,
        None
    }

    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public void ShowLoading(string title, MaskType maskType = MaskType.Black)
        {
            Console.WriteLine("Loading: " + title);
        }

        public void HideLoading()
        {
            Console.WriteLine("Loading hidden");
        }
    }
}
