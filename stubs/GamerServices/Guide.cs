// Stand-in for XNA's Guide (the Xbox LIVE overlay, Marketplace and message boxes), not rebuilt:
// billing answers unpaid (a trial), the Marketplace can't be opened, a message box is written to
// the console and answers at once with its focused button, and no overlay is ever left open.
namespace Microsoft.Xna.Framework.GamerServices
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public static class Guide
    {
        // Unpaid: only a test's own call sets it otherwise.
        public static bool IsTrialMode { get; set; } = true;

        public static bool IsVisible
        {
            get { return false; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace: there is no store here, nothing can be bought.");
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text);
            Task<int?> result = Task.FromResult<int?>(focusButton);
            if (callback != null)
                callback(result);
            return result;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }
    }

    public enum MessageBoxIcon
    {
        None
    }
}
