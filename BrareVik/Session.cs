/*
 * Holds one session's data and builds its display text; Coordinator, both button captions and
 * ButtonColor read the shared ViewModel state on every get, so they follow the current language
 * and event colour.
 */
using System;
using Xamarin.Forms;

namespace BrareVik
{
    // Representation of a session
    public class Session
    {
        /// <summary>
        /// Raw coordinator value; the Coordinator getter adds a language-dependent prefix to it.
        /// </summary>
        string _Coordinator;
        public string Title { get; set; }

        public int Priority { get; set; }

        public String Auditorium { get; set; }

        public String DisplayedTitle { get; set; }

        public String Overview { get; set; }

        public String Coordinator
        {
            get
            {
                // Any language value other than "EN" gives the Greek prefix, so the getter never
                // returns the raw value; a null field still yields the prefix alone.
                if (ViewModel.LanguageValue == "EN")
                    return @"Conference timetable : " + _Coordinator;
                else
                    return "Ωρες διεξαγωγής : " + _Coordinator;
            }
            set
            {
                _Coordinator = value;

            }
        }

        public string ButtonOverviewText
        {
            get
            {
                if (ViewModel.LanguageValue == "EN")
                    return " Overview ";
                else
                    return " Περιγραφή ";
            }
        }

        public string ButtonProgramText
        {
            get
            {
                if (ViewModel.LanguageValue == "EN")
                    return " Schedule ";
                else
                    return " Πρόγραμμα ";
            }
        }

        public string ButtonColor
        {
            get
            {
                return ViewModel.EventColor;
            }
        }

        public Session()
        {
        }
    }
}
