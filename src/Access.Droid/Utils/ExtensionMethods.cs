/*
 * Android helpers for views and intents. One adds a child view after detaching it from any current
 * parent. One reads a managed object from a Java object's Instance property by reflection. One
 * fills a list with intent copies, one for each activity that can handle the intent.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace com.cyrodor.Access.Droid.Utils
{
    public static class ExtensionMethods
    {
        public static void AddViewSafe(this ViewGroup parent, View child)
        {
            // A null child is ignored instead of being passed to AddView.
            if (child == null)
                return;

            preAddViewSafe(child);
            parent.AddView(child);
        }

        public static void AddViewSafe(this ViewGroup parent, View child, ViewGroup.LayoutParams param)
        {
            if (child == null)
                return;

            preAddViewSafe(child);
            parent.AddView(child, param);
        }

        private static void preAddViewSafe(View child)
        {
            // AddView throws when the child already has a parent, so the child is first removed
            // from that parent. A child without a parent is left as it is.
            var pView = child.Parent as ViewGroup;
            if (pView != null)
            {
                pView.RemoveView(child);
            }
        }

        public static T Cast<T>(this Java.Lang.Object obj) where T : class
        {
            // The property is looked up on the runtime type. If it is missing the result is null,
            // and a value of some other type also gives null through the as cast.
            var propInfo = obj.GetType().GetProperty("Instance");
            return propInfo == null ? null : propInfo.GetValue(obj, null) as T;
        }

        /// <summary>
        /// Adds, for each activity that can handle the intent, a copy of the intent aimed at that
        /// activity, so a chooser can offer them.
        /// </summary>
        public static void AppendIntents(this IList<IParcelable> list, Intent intent)
        {
            var packageManager = Android.App.Application.Context.PackageManager;
            foreach (var resolveInfo in packageManager.QueryIntentActivities(intent, 0))
            {
                // The copy keeps the intent's action, data and extras, and each copy gets its own
                // component and package.
                var target = new Intent(intent);
                target.SetComponent(new ComponentName(resolveInfo.ActivityInfo.PackageName, resolveInfo.ActivityInfo.Name));
                target.SetPackage(resolveInfo.ActivityInfo.PackageName);
                list.Add(target);
            }
        }


    }


}
