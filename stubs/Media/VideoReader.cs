// Content reader for the video stand-in: reads the duration (ms), width, height, frames per second
// and soundtrack type that the video placeholders in Content/Videos/ hold.
namespace Microsoft.Xna.Framework.Media
{
    using System;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video();
            video.Duration = TimeSpan.FromMilliseconds(input.ReadInt32());
            video.Width = input.ReadInt32();
            video.Height = input.ReadInt32();
            video.FramesPerSecond = input.ReadSingle();
            video.VideoSoundtrackType = (VideoSoundtrackType)input.ReadInt32();
            video.GraphicsDevice = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
            return video;
        }
    }
}
