// Stand-in for the phone: starts the app's MainLauncher activity, runs every activity on one UI thread (a
// SynchronizationContext, so that await resumes there, as on Android), takes the phone's commands and prints its screen.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Device
{
    public sealed class Phone : SynchronizationContext, IDisposable
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        int pending;
        string crash;

        public Phone()
        {
            Platform.Activities.Clear();
            Platform.Toasts.Clear();
            Platform.Playing.Clear();
            Platform.Dialog = null;
            Platform.Camera = null;
            Platform.Wifi = true;
            Platform.UiThread = this;
            ServicePointManager.ServerCertificateValidationCallback = Trusted;
            new Thread(Loop) { IsBackground = true, Name = "UI" }.Start();
            Type launcher = Assembly.Load("LORVELOR").GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Post(_ =>
            {
                ResourceIdManager.UpdateIdValues();
                Platform.Launch(launcher);
            }, null);
        }

        // The phone's trust store also holds the certificate in the SMTP_CERT file, as on a phone where it was installed.
        static bool Trusted(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors) =>
            errors == SslPolicyErrors.None || errors == SslPolicyErrors.RemoteCertificateChainErrors
                && Environment.GetEnvironmentVariable("SMTP_CERT") is string file && File.Exists(file)
                && certificate.GetRawCertData().AsSpan().SequenceEqual(X509CertificateLoader.LoadCertificateFromFile(file).RawData);

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // An exception that the app does not catch ends it, as on Android.
                    crash ??= e.GetType().FullName + ": " + e.Message;
                    // Unlike Android, whose process dies, the loop goes on running later posts,
                    // and only the first crash message is kept.
                    Platform.Activities.Clear();
                    Platform.Dialog = null;
                }
                finally
                {
                    Interlocked.Decrement(ref pending);
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (queue)
            {
                if (queue.IsAddingCompleted)
                    return;
                Interlocked.Increment(ref pending);
                queue.Add(() => d(state));
            }
        }

        public void Dispose()
        {
            lock (queue)
                queue.CompleteAdding();
        }

        T OnUiThread<T>(Func<T> work)
        {
            T result = default;
            Post(_ => result = work(), null);
            while (Volatile.Read(ref pending) > 0)
                Thread.Sleep(10);
            return result;
        }

        // Runs one command (README) and answers what the screen then shows.
        public string Do(string command)
        {
            string[] words = command.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1] : "";
            string error = null;
            switch (words[0])
            {
                case "tap":
                    error = OnUiThread(() => Find(arg)?.PerformClick() == null ? "no view " + arg : null);
                    break;
                case "type":
                    string[] field = arg.Split(' ', 2);
                    error = OnUiThread(() =>
                    {
                        if (Find(field[0]) is not TextView text)
                            return "no text field " + field[0];
                        text.Text = field.Length > 1 ? field[1] : "";
                        return null;
                    });
                    break;
                case "wait":
                    Thread.Sleep(TimeSpan.FromSeconds(double.Parse(arg, CultureInfo.InvariantCulture)));
                    break;
                case "back":
                    error = OnUiThread<string>(() =>
                    {
                        if (Platform.Dialog != null)
                            Platform.Dialog = null;
                        else
                            Platform.Activities.LastOrDefault()?.Finish();
                        return null;
                    });
                    break;
                case "scan":
                    error = OnUiThread(() => Platform.Camera?.TrySetResult(arg) == true ? null : "the camera is not open");
                    break;
                case "wifi":
                    Platform.Wifi = arg == "on";
                    break;
                default:
                    error = "unknown command: " + command;
                    break;
            }
            return (error == null ? "" : error + "\n") + Screen();
        }

        static View Find(string id)
        {
            int value = Resources.Identifier(id, "Id");
            View screen = Platform.Dialog?.View ?? Platform.Activities.LastOrDefault()?.ContentView;
            return value == 0 ? null : screen?.FindViewById<View>(value);
        }

        public string Screen() => OnUiThread(() =>
        {
            var s = new StringBuilder();
            Activity top = Platform.Activities.LastOrDefault();
            s.AppendLine(top == null ? "[home screen]" : "[" + top.GetType().Name + "]");
            Describe(top?.ContentView, s);
            if (Platform.Dialog != null)
            {
                s.AppendLine("dialog:");
                Describe(Platform.Dialog.View, s);
            }
            Platform.Toasts.ForEach(toast => s.AppendLine("toast: " + toast));
            // Each toast is listed once and then dropped, rather than lasting for a short or long
            // time as on Android.
            Platform.Toasts.Clear();
            Platform.Playing.ForEach(player => s.AppendLine("audio: " + player.Name + " playing" + (player.Looping ? ", looping" : "")));
            if (Platform.Camera != null)
                s.AppendLine("camera: scanning");
            if (crash != null)
                s.AppendLine("crash: " + crash);
            return s.ToString();
        });

        static void Describe(View view, StringBuilder s)
        {
            if (view == null)
                return;
            if (view.Id > 0)
            {
                s.Append("  " + Resources.Name("Id", view.Id) + " " + view.GetType().Name);
                if (view is TextView text)
                    s.Append(" \"" + text.Text + "\"" + (text.Typeface == null ? "" : " font " + text.Typeface.Asset));
                if (view is ImageView image)
                    s.Append(image.Image != null ? " image " + image.Image : image.Bitmap != null ? $" bitmap {image.Bitmap.Width}x{image.Bitmap.Height}" : "");
                if (view is WebView web && web.Data != null)
                    s.Append(" page: " + Page(web.Data));
                s.AppendLine(view.Animation == null ? "" : " animation " + view.Animation.Name);
            }
            if (view is ViewGroup group)
                group.Children.ForEach(child => Describe(child, s));
        }

        // The start of a page's text, as the WebView shows it.
        static string Page(string html)
        {
            string text = Regex.Replace(Regex.Replace(Regex.Replace(html, "<style.*?</style>", "", RegexOptions.Singleline), "<[^>]*>", " "), @"\s+", " ").Trim();
            return text.Length > 60 ? text.Substring(0, 60) + "…" : text;
        }
    }
}
