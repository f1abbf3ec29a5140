// Stand-in for XNA's signed-in gamer profiles (Xbox LIVE sign-in), not rebuilt: nobody is ever
// signed in, so every pad's gamer is null and the sign-in events never fire.
namespace Microsoft.Xna.Framework.GamerServices
{
    using System;

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; }
    }

    public class SignedInGamer : Gamer
    {
        public static event EventHandler<SignedInEventArgs> SignedIn;
        public static event EventHandler<SignedOutEventArgs> SignedOut;

        public bool IsSignedInToLive { get; }
        public GamerPrivileges Privileges { get; }
        public PlayerIndex PlayerIndex { get; }
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; }
    }

    public class SignedInEventArgs : EventArgs
    {
        public SignedInGamer Gamer { get; }
    }

    public class SignedOutEventArgs : EventArgs
    {
        public SignedInGamer Gamer { get; }
    }
}
