/*
 * Starts the game on Android: the activity creates MainGame, shows the View the game registers in
 * its services, then starts the game loop.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

using Microsoft.Xna.Framework;

namespace Daldetia
{
    /// <summary>
    /// The listed configuration changes, such as rotation, are handled without recreating the
    /// activity, and SingleInstance keeps a single running instance.
    /// </summary>
    [Activity(
        Label = "Daldetia", 
        MainLauncher = true, 
        Icon = "@drawable/icon", 
        Theme = "@style/Theme.Splash", 
        AlwaysRetainTaskState = true, 
        LaunchMode = LaunchMode.SingleInstance, 
        ScreenOrientation = ScreenOrientation.SensorLandscape, 
        ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class Activity : AndroidGameActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var game = new MainGame();
            SetContentView((View) game.Services.GetService (typeof(View)));
            game.Run();
        }
    }
}
