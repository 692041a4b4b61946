// Stand-in for the Android host (Xamarin.Android and MonoGame's AndroidGameActivity): only what the game calls.
// Its Main does the Android system's part: it creates the main launcher activity and calls its OnCreate.
using System;
using Android.App;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleInstance = 3
    }

    public enum ScreenOrientation
    {
        SensorLandscape = 6
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Views
{
    public class View
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// A no-op here, while the real method refreshes the app's generated resource ids.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity
    {
        protected virtual void OnCreate(Bundle bundle)
        {
        }

        /// <summary>
        /// Does nothing here, whereas Android's Activity.SetContentView puts the view on screen.
        /// </summary>
        public void SetContentView(View view)
        {
        }

        static void Main()
        {
            foreach (Type type in typeof(AndroidGameActivity).Assembly.GetTypes())
            {
                ActivityAttribute activity = (ActivityAttribute)Attribute.GetCustomAttribute(type, typeof(ActivityAttribute));
                if (activity != null && activity.MainLauncher)
                {
                    ((AndroidGameActivity)Activator.CreateInstance(type)).OnCreate(null);
                    return;
                }
            }
        }
    }
}
