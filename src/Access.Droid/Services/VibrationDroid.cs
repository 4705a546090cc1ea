/*
 * Vibrates the device for a given time and, when asked, also plays the default notification sound
 * through a MediaPlayer. The player releases itself on completion or on setup failure. The
 * activity context from CytenoActivity is preferred, with the application context as a fallback
 * when it is missing.
 */
using System;
using Android.Content;
using Android.App;
using Android.Net;
using Android.OS;
using Cyteno.Core.Android;
using Cyteno.Core.Services;
using App.Platform;

namespace com.cyrodor.Access.Droid.Services
{
    public class VibrationDroid : VibrationServiceBase
    {
        const string TAG = "[Droid.Services.VibrationDroid]";

        void buildMediaPlayer(Context activity)
        {
            var systemMediaPlayerBuilder = activity.GetSystemService(Context.AudioService) as Android.Media.AudioManager;
            if (systemMediaPlayerBuilder == null)
                return;

            // The current notification stream volume from AudioManager, later passed to SetVolume
            // for both channels.
            var volume = systemMediaPlayerBuilder.GetStreamVolume(Android.Media.Stream.Notification);

            var mediaPlayer = new Android.Media.MediaPlayer();
            try
            {
                mediaPlayer.SetDataSource(activity, Android.Provider.Settings.System.DefaultNotificationUri);
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, "buildMediaPlayer-SetDataSource Exception: " + ex);
                mediaPlayer.Release();
                return;
            }
            mediaPlayer.SetAudioStreamType(Android.Media.Stream.Notification);

            // The player is released on completion so no player is left behind. Both failure paths
            // also release it before returning.
            mediaPlayer.Completion += (sender, e) => mediaPlayer.Release();

            try
            {
                // Prepare runs synchronously and must succeed before Start. If it fails, the
                // player is released and no sound plays.
                mediaPlayer.Prepare();
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, "buildMediaPlayer-Prepare Exception: " + ex);
                mediaPlayer.Release();
                return;
            }
            mediaPlayer.SeekComplete += (sender, e) =>
            {
                mediaPlayer.Stop();
                mediaPlayer.Start();
            };

            mediaPlayer.SetVolume(volume, volume);
            mediaPlayer.Start();
        }

        public override void doStart(bool withSound, int duration)
        {
            // The using block disposes the managed Vibrator wrapper when the call ends.
            using (var v = (Vibrator)CytenoActivity.GetContext()?.GetSystemService(Context.VibratorService))
            {
                if (withSound)
                {
                    Context currentContext = CytenoActivity.GetContext() ?? Android.App.Application.Context;
                    buildMediaPlayer(currentContext);
                }

#pragma warning disable CS0618
                if (v == null)
                    ((Vibrator)Android.App.Application.Context.GetSystemService(Context.VibratorService)).Vibrate(duration);
                else
                    v.Vibrate(duration);
#pragma warning restore CS0618
            }
        }
    }
}
