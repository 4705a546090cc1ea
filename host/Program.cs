// The phone's part for the app, and no more: the main thread with its message loop (Android's main
// looper), the process start (the app's Application, then the activity the launcher opens), the
// screen as text (the page on top, its title and the texts of its visible labels, buttons and
// entries) and touch and the phone's events as typed lines:
//   tap TEXT | type FIELD TEXT | swipe | back | link URL | push KEY=VALUE... | shake | nfc
//   background | foreground | quit
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.OS;
using Xamarin.Forms;
using Application = Android.App.Application;
using Page = Xamarin.Forms.Page;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // As on Android, Personal is the app's own files folder, inside its data folder.
            var files = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Android.OS.Environment.DataDirectory.AbsolutePath, Application.Context.PackageName, "files"));
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files.FullName);
            Looper.PrepareMainLooper();
            var phone = new Phone(Console.WriteLine);
            var main = new Handler(Looper.MainLooper);
            main.Post(phone.Start);
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    var command = line;
                    main.Post(() => phone.Run(command));
                }
                main.Post(Looper.MainLooper.Quit);
            }) { IsBackground = true }.Start();
            try
            {
                Looper.Loop();
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("The app stopped: " + e);
                return 1;
            }
        }
    }

    /// <summary>The phone: it starts the app, shows its screen and hands it the user's touch and the phone's events.</summary>
    public sealed class Phone
    {
        static readonly Assembly droid = typeof(com.cyrodor.Access.Droid.MainApplication).Assembly;
        readonly Action<string> print;
        readonly Handler main = new Handler(Looper.MainLooper);
        Activity top;

        public Phone(Action<string> print)
        {
            this.print = print;
            OtherApps.Opened += intent => print(intent.Data != null ? "(opens " + intent.Data + ")"
                : intent.Categories?.Contains(Intent.CategoryHome) == true ? "(home screen)" : "(another app takes " + intent.Action + ")");
        }

        /// <summary>The screen as last shown.</summary>
        string screen;

        /// <summary>Starts the process as Android does: the manifest's application, then the launcher's activity.</summary>
        public void Start()
        {
            var type = droid.GetTypes().First(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
            var application = (Application)Activator.CreateInstance(type, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.RegisterActivityLifecycleCallbacks(new Tracker(this));
            application.OnCreate();
            var launcher = droid.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var intent = new Intent(application, launcher).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            intent.AddFlags(ActivityFlags.NewTask);
            application.StartActivity(intent);
            refresh();
        }

        Xamarin.Forms.Platform.Android.FormsApplicationActivity.Dialog dialog => (top as Xamarin.Forms.Platform.Android.FormsApplicationActivity)?.Dialogs.LastOrDefault();

        void refresh()
        {
            show();
            main.PostDelayed(refresh, 200);
        }

        void show()
        {
            var shown = dialog == null ? Describe(TopPage())
                : string.Join(System.Environment.NewLine, new[] { "== Dialog: " + dialog.Title, dialog.Message }.Concat(dialog.Buttons.Select(b => "[" + b + "]")).Where(l => l != null));
            if (shown != screen)
            {
                screen = shown;
                print(shown);
            }
            var toasts = Android.Widget.Toast.Shown;
            for (; toastsPrinted < toasts.Count; toastsPrinted++)
                print(("(toast) " + toasts[toastsPrinted].Replace('\n', ' ')).TrimEnd());
        }

        /// <summary>How many of the toasts shown are printed.</summary>
        int toastsPrinted;

        /// <summary>Runs one line of touch or a phone's event.</summary>
        public void Run(string line)
        {
            var words = line.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "tap": tap(rest); break;
                case "type": type(rest); break;
                case "swipe": swipe(); break;
                case "back": top?.OnBackPressed(); break;
                case "link": link(rest); break;
                case "push": push(rest); break;
                case "shake": shake(0); break;
                case "nfc": if (!ReaderSdk.Nfc.Tap("0000000100000001", "Reader 1", 1, 1, null)) print("(no NFC listener)"); break;
                case "background": top?.PerformPause(); top?.PerformStop(); break;
                case "foreground": top?.PerformStart(true); top?.PerformResume(); break;
                case "": break;
                default: print("? tap TEXT | type FIELD TEXT | swipe | back | link URL | push KEY=VALUE... | shake | nfc | background | foreground | quit"); break;
            }
        }

        /// <summary>The page the activity on top shows.</summary>
        public Page TopPage() => (top as Xamarin.Forms.Platform.Android.FormsApplicationActivity)?.ShownPage;

        public static string Describe(Page page)
        {
            if (page == null) return "(no page)";
            var lines = new List<string> { "== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? string.Empty : ": " + page.Title) };
            lines.AddRange(page.ToolbarItems.Where(item => !string.IsNullOrEmpty(item.Text)).Select(item => "[" + item.Text + "]"));
            foreach (var element in Visible(page))
            {
                switch (element)
                {
                    case Button _:
                    case ImageButton _: lines.Add("[" + nameOf(element) + "]"); break;
                    case Label label when !string.IsNullOrEmpty(textOf(label)): lines.Add(textOf(label)); break;
                    case InputView input: lines.Add("_" + nameOf(input) + ": " + input.Text + "_"); break;
                    case TextCell cell: lines.Add("- " + cell.Text + (string.IsNullOrEmpty(cell.Detail) ? string.Empty : " / " + cell.Detail)); break;
                }
            }
            return string.Join(System.Environment.NewLine, lines);
        }

        static string textOf(Label label) => label.FormattedText?.ToString() ?? label.Text;

        /// <summary>What names a button or field on the screen: its text or placeholder, else its image's file, else its name, else its place among the page's fields.</summary>
        static string nameOf(Element element)
        {
            string named(string text) => string.IsNullOrEmpty(text) ? null : text;
            var name = element switch
            {
                Button button => named(button.Text) ?? named((button.ImageSource as FileImageSource)?.File),
                ImageButton image => named((image.Source as FileImageSource)?.File),
                Entry entry => named(entry.Placeholder),
                Editor editor => named(editor.Placeholder),
                _ => null,
            };
            if (name != null || named(element.StyleId) != null) return name ?? element.StyleId;
            var page = element;
            while (page.Parent != null && !(page is Page)) page = page.Parent;
            return "#" + (Visible(page).OfType<InputView>().ToList().IndexOf(element as InputView) + 1);
        }

        /// <summary>The elements under the page that are shown: visible themselves and in each parent, list items included.</summary>
        public static IEnumerable<Element> Visible(Element element)
        {
            if (element == null || (element is VisualElement visual && !visual.IsVisible)) yield break;
            yield return element;
            IEnumerable children = ((IElementController)element).LogicalChildren;
            if (element is ListView list) children = list.TemplatedItems.Cast<Cell>().Select(cell => cell is ViewCell view ? (Element)view.View : cell);
            foreach (Element child in children)
                if (child != null)
                    foreach (var shown in Visible(child)) yield return shown;
        }

        void tap(string text)
        {
            if (dialog != null)
            {
                var button = dialog.Buttons.FirstOrDefault(b => same(b, text));
                if (button != null) dialog.Answer(button);
                else print("(nothing to tap: " + text + ")");
                return;
            }
            var page = TopPage();
            var item = page?.ToolbarItems.FirstOrDefault(i => same(i.Text, text));
            if (item != null)
            {
                ((IMenuItemController)item).Activate();
                return;
            }
            foreach (var element in page == null ? Enumerable.Empty<Element>() : Visible(page))
            {
                if (element is IButtonController button && same(nameOf(element), text))
                {
                    button.SendClicked();
                    return;
                }
                if ((element is Label label && same(textOf(label), text)) || (element is TextCell cell && same(cell.Text, text)))
                {
                    for (var at = element; at != null; at = at.Parent)
                    {
                        if (at is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer gesture)
                        {
                            gesture.SendTapped(view);
                            return;
                        }
                        var inList = at as Cell ?? at.Parent as Cell;
                        if (inList?.Parent is ListView list)
                        {
                            var index = list.TemplatedItems.GetGlobalIndexOfItem(inList.BindingContext);
                            list.NotifyRowTapped(index, inList);
                            return;
                        }
                    }
                }
            }
            print("(nothing to tap: " + text + ")");
        }

        void type(string line)
        {
            var entries = Visible(TopPage()).OfType<InputView>()
                .Select(view => (view, name: nameOf(view)))
                .Where(e => !string.IsNullOrEmpty(e.name) && line.StartsWith(e.name + " ", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(e => e.name.Length).ToList();
            if (entries.Count == 0)
            {
                print("(no field for: " + line + ")");
                return;
            }
            entries[0].view.Text = line.Substring(entries[0].name.Length + 1);
        }

        /// <summary>A swipe moves the cards shown to the next one.</summary>
        void swipe()
        {
            var cards = Visible(TopPage()).OfType<PanCardView.CardsView>().FirstOrDefault();
            if (cards?.ItemsSource != null && cards.SelectedIndex < cards.ItemsSource.Count - 1) cards.SelectedIndex++;
            else print("(nothing to swipe)");
        }

        /// <summary>A link opens the activity whose intent filter takes its scheme; a running one on top gets it as a new intent.</summary>
        void link(string url)
        {
            var uri = Android.Net.Uri.Parse(url);
            var target = droid.GetTypes().First(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.DataScheme == uri.Scheme));
            var intent = new Intent(Intent.ActionView, uri).SetClass(Application.Context, target);
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.SingleTop);
            Application.Context.StartActivity(intent);
        }

        /// <summary>A Firebase message: the app's messaging service is started with its data.</summary>
        void push(string pairs)
        {
            var service = droid.GetTypes().First(t => typeof(Firebase.Messaging.FirebaseMessagingService).IsAssignableFrom(t));
            var intent = new Intent(Application.Context, service).SetAction("com.google.firebase.MESSAGING_EVENT");
            foreach (var pair in pairs.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
                intent.PutExtra(pair[0], pair.Length > 1 ? pair[1] : string.Empty);
            Application.Context.StartService(intent);
        }

        /// <summary>Three jolts of about 2.5 g, 600 ms apart, to the accelerometer's listeners.</summary>
        void shake(int jolt)
        {
            var sensors = (SensorManager)Application.Context.GetSystemService(Context.SensorService);
            var accelerometer = sensors.GetDefaultSensor(SensorType.Accelerometer);
            foreach (var listener in sensors.GetListeners(accelerometer))
                listener.OnSensorChanged(new SensorEvent(accelerometer, new[] { 20f, 12f, SensorManager.GravityEarth }));
            if (jolt < 2) main.PostDelayed(() => shake(jolt + 1), 600);
        }

        static bool same(string shown, string text) => shown != null && string.Equals(shown.Trim(), text, StringComparison.OrdinalIgnoreCase);

        /// <summary>Keeps the activity the user sees.</summary>
        sealed class Tracker : Java.Lang.Object, Application.IActivityLifecycleCallbacks
        {
            readonly Phone phone;
            public Tracker(Phone phone) { this.phone = phone; }
            public void OnActivityResumed(Activity activity)
            {
                if (activity is Xamarin.Forms.Platform.Android.FormsApplicationActivity forms && phone.top != activity)
                    forms.PagesShown += (sender, e) => phone.show();
                phone.top = activity;
            }
            public void OnActivityCreated(Activity activity, Bundle savedInstanceState) { }
            public void OnActivityDestroyed(Activity activity) { if (phone.top == activity) phone.top = null; }
            public void OnActivityPaused(Activity activity) { }
            public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }
            public void OnActivityStarted(Activity activity) { }
            public void OnActivityStopped(Activity activity) { }
        }
    }
}
