/*
 * Stand-in for SKCLNET, the licensing library and its activation server. It opens no network
 * connection and no web page, and refuses every activation: no key, setting or date makes it
 * accept.
 */
using System;

namespace SKCLNET
{
    public class LFile
    {
        const string refusal = "Activation refused: the licensing server cannot be reached from this copy.";

        /// <summary>The reason the last activation failed.</summary>
        public string LastError { get; private set; }

        /// <summary>Opens no page; the address is written to the console for the user.</summary>
        public void GotoURL(int flags, int window, string url)
        {
            Console.WriteLine("Payment page: " + url);
        }

        /// <summary>Online activation with a licence ID and password: always refused.</summary>
        public bool ActivateOnline(string licenseID, string password)
        {
            LastError = refusal;
            return false;
        }

        /// <summary>Manual activation with the two registration codes: always refused.</summary>
        public bool ActivateManual(string code1, string code2)
        {
            LastError = refusal;
            return false;
        }
    }
}
