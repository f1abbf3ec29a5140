// Stand-in for XNA's VideoPlayer (see Video.cs): decodes nothing. Play starts the video's clock,
// State is Playing until the duration has run out, and GetTexture gives a blank frame of the
// video's size. It shadows MonoGame's VideoPlayer, so it is compiled into the game's assembly.
namespace Microsoft.Xna.Framework.Media
{
    using System.Diagnostics;
    using Microsoft.Xna.Framework.Graphics;

    public sealed class VideoPlayer
    {
        Video video;
        Texture2D frame;
        Stopwatch clock = new Stopwatch();

        public MediaState State
        {
            get
            {
                if (clock.IsRunning && clock.Elapsed < video.Duration)
                    return MediaState.Playing;
                return MediaState.Stopped;
            }
        }

        public void Play(Video video)
        {
            this.video = video;
            frame = null;
            clock.Restart();
        }

        public void Stop()
        {
            clock.Reset();
        }

        public Texture2D GetTexture()
        {
            if (frame == null)
            {
                frame = new Texture2D(video.GraphicsDevice, video.Width, video.Height);
                Color[] black = new Color[video.Width * video.Height];
                for (int i = 0; i < black.Length; i++)
                    black[i] = Color.Black;
                frame.SetData(black);
            }
            return frame;
        }
    }
}
