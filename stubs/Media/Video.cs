// Stand-in for XNA's Video: MonoGame DesktopGL 3.8.3 cannot play video (its Video and VideoPlayer
// constructors throw NotImplementedException). This one carries what XNA's video content carries
// and is loaded by VideoReader from the placeholders in Content/Videos/. It shadows MonoGame's
// Video, so it is compiled into the game's assembly.
namespace Microsoft.Xna.Framework.Media
{
    using System;
    using Microsoft.Xna.Framework.Graphics;

    public sealed class Video
    {
        public TimeSpan Duration { get; internal set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public float FramesPerSecond { get; internal set; }
        public VideoSoundtrackType VideoSoundtrackType { get; internal set; }
        internal GraphicsDevice GraphicsDevice { get; set; }
    }
}
