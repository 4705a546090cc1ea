/*
 * Routes app notifications through one static entry point backed by a platform
 * IRemoteNotificationService. NotificationServiceBase is the abstract shape that a platform
 * implementation fills in. NotificationManager finds that implementation lazily through the
 * Xamarin.Forms DependencyService, unless setNotification supplies one first. Incoming local and
 * remote notifications go to single static callbacks that the app installs with the Update
 * methods, and each install replaces any earlier callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.cyrodor.Access.Models;
using Platform;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Device = Cyteno.Core.Services.Device;

namespace App.Platform
{
    public abstract class NotificationServiceBase : IRemoteNotificationService
    {
        protected NotificationServiceBase()
        {
        }

        public abstract void Push(string title, string message, BaseNotify data = null, int delayTime = 0, bool sound = true, bool vibrates = true);

        public abstract void RegisterRemoteNotification();

        public abstract void UnRegisterRemoteNotification();

        public abstract void RefreshRemoteNotification();
    }
}

namespace Platform
{
    public class NotificationManager
    {
        public delegate void NotificationCallback(BaseNotify data);

        public delegate void RemoteNotificationCallback(string type,
           IDictionary<string, string> data,
           bool isClickedRemotedNotification = false);

        static IRemoteNotificationService Notify;

        /// <summary>
        /// Resolved on first use and then cached. If resolution yields null it throws, so a Push or
        /// refresh made before a platform implementation is registered fails.
        /// </summary>
        static IRemoteNotificationService INotify
        {
            get
            {
                if (Notify == null)
                {
                    Notify = DependencyService.Get<IRemoteNotificationService>();
                    if (Notify == null)
                    {
                        throw new System.Exception("Please create a class inherited on Xamarin.Forms.DroidNotifications.Notify.");
                    }
                }
                return Notify;
            }
        }

        /// <summary>
        /// Replaces the cached service. Passing null makes the next access resolve again through
        /// DependencyService.
        /// </summary>
        public static void setNotification(IRemoteNotificationService notify)
        {
            Notify = notify;
        }

        static NotificationCallback NotificationReceived;

        static RemoteNotificationCallback RemoteNotificationReceived;

        /// <summary>
        /// Does nothing when no callback is installed, so notifications that arrive before
        /// UpdateNotificationReceived is called are dropped.
        /// </summary>
        public static void OnNotificationReceived(BaseNotify data)
        {
            if (NotificationReceived != null)
                NotificationReceived(data);
        }

        public static void OnRemoteNotificationReceived(string type,
                                                        IDictionary<string, string> data,
                                                        bool isClickedRemotedNotification = false)
        {
            if (RemoteNotificationReceived != null)
                RemoteNotificationReceived(type, data, isClickedRemotedNotification);
        }

        /// <summary>
        /// Uses plain assignment rather than +=, so only the most recently registered handler
        /// receives notifications.
        /// </summary>
        public static void UpdateNotificationReceived(NotificationCallback remote)
        {
            NotificationReceived = remote;
        }

        public static void UpdateRemoteNotificationReceived(RemoteNotificationCallback remote)
        {
            RemoteNotificationReceived = remote;
        }

        public static void Push(string title, string message, BaseNotify data = null, int delayTime = 0, bool sound = true, bool vibrates = true)
        {
            INotify.Push(title, message, data, delayTime, sound, vibrates);
        }

        public static void RefreshRemoteNotification()
        {
            // Only non-release package types refresh. The current token is copied to
            // OldDeviceToken before the platform refresh runs, so the previous value is still
            // available afterwards.
            if (Device.Info.AppPackageType != AppPackage.RELEASE)
            {
                Configuration.Get().OldDeviceToken = Configuration.Get().DeviceToken;
                INotify.RefreshRemoteNotification();
            }
        }
    }
}
