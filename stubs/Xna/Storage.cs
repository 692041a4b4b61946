// Stand-in for XNA 4's Microsoft.Xna.Framework.Storage, which MonoGame 3.8 dropped: one folder per container
// under the user's data folder, with real files; its asynchronous calls complete at once.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public bool IsConnected
        {
            // Always true here; XNA reports whether the device is still available.
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return CompletedResult.Complete(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), displayName);
            return CompletedResult.Complete(new StorageContainer(folder), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((CompletedResult)result).Value;
        }

        sealed class CompletedResult : IAsyncResult
        {
            public object Value;

            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get; private set; }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }

            public static IAsyncResult Complete(object value, AsyncCallback callback, object state)
            {
                CompletedResult result = new CompletedResult { Value = value, AsyncState = state, AsyncWaitHandle = new ManualResetEvent(true) };
                if (callback != null)
                {
                    // The callback runs on the caller's thread before Begin returns, whereas XNA
                    // completes these calls asynchronously.
                    callback(result);
                }
                return result;
            }
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(folder, file), fileMode);
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(folder, file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(folder, file));
        }

        public void Dispose()
        {
        }
    }
}
