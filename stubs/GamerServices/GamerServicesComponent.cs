// Stand-in for XNA's gamer services (Xbox LIVE sign-in and Marketplace), which are not rebuilt:
// nobody is signed in, the game is a trial, nothing can be bought, message boxes go to the console.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
