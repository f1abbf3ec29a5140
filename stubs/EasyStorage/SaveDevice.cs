// Replacement for the EasyStorage save library (not served by any registry), written from the
// game's calls: the save device is one folder on this machine's disk, shared by all players, in
// the per-user data folder; a container is a subfolder, a file a file.
namespace EasyStorage
{
    using System;
    using System.IO;
    using Microsoft.Xna.Framework;

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, Action<Stream> loadAction);
        void SaveAsync(string containerName, string fileName, Action<Stream> saveAction);
    }

    public abstract class SaveDevice : GameComponent, IAsyncSaveDevice
    {
        string root;
        bool prompting;

        protected SaveDevice()
            : base(null)
        {
        }

        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
        public event EventHandler<EventArgs> DeviceSelected;

        public bool IsReady
        {
            get { return root != null; }
        }

        /// <summary>
        /// Chooses the device. As on the console, the choice completes on the next Update, which
        /// raises DeviceSelected.
        /// </summary>
        public void PromptForDevice()
        {
            prompting = true;
        }

        public override void Update(GameTime gameTime)
        {
            if (prompting)
            {
                prompting = false;
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EasyStorage");
                if (DeviceSelected != null)
                    DeviceSelected(this, EventArgs.Empty);
            }
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(Path.Combine(root, containerName, fileName));
        }

        public void Load(string containerName, string fileName, Action<Stream> loadAction)
        {
            using (Stream stream = File.OpenRead(Path.Combine(root, containerName, fileName)))
            {
                loadAction(stream);
            }
        }

        public void SaveAsync(string containerName, string fileName, Action<Stream> saveAction)
        {
            Directory.CreateDirectory(Path.Combine(root, containerName));
            using (Stream stream = File.Create(Path.Combine(root, containerName, fileName)))
            {
                saveAction(stream);
            }
        }
    }

    // The device all players share (the only kind there is here).
    public class SharedSaveDevice : SaveDevice
    {
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public enum SaveDeviceEventResponse
    {
        Force
    }

    public static class EasyStorageSettings
    {
        public static void SetSupportedLanguages(params Language[] languages)
        {
        }
    }

    public enum Language
    {
        English
    }
}
