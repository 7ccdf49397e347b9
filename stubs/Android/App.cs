// Stand-in for Xamarin.Android's Android.App and Android.Content: activities on the phone's back stack, dialogs, toasts' context.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    // What the system keeps for the phone (activity manager, window manager, radios, camera); stubs/Device drives it.
    public static class Platform
    {
        public static SynchronizationContext UiThread;
        public static readonly List<Activity> Activities = new List<Activity>();
        public static DialogFragment Dialog;
        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<MediaPlayer> Playing = new List<MediaPlayer>();
        public static bool Wifi = true;
        public static TaskCompletionSource<string> Camera;

        public static void Post(Action action) => UiThread.Post(_ => action(), null);

        public static void Launch(Type activity)
        {
            var created = (Activity)Activator.CreateInstance(activity);
            Activities.Add(created);
            // Only OnCreate runs here; Android goes on to call OnStart and OnResume as well.
            created.Create();
        }
    }

    public class Activity : Context
    {
        public View ContentView { get; private set; }
        public FragmentManager FragmentManager { get; } = new FragmentManager();

        internal void Create() => OnCreate(null);

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnDestroy() { }

        public void SetContentView(int layoutResID) => ContentView = new LayoutInflater().Inflate(layoutResID, null, false);

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void StartActivity(Intent intent) => Platform.Post(() => Platform.Launch(intent.Type));

        public void Finish()
        {
            // OnDestroy runs at once inside Finish here, while Android calls it later, after
            // OnPause and OnStop.
            if (Platform.Activities.Remove(this))
                OnDestroy();
        }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Dialog
    {
        public Window Window { get; } = new Window();
    }

    public class DialogFragment
    {
        public Dialog Dialog { get; private set; }
        public View View { get; private set; }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnActivityCreated(Bundle savedInstanceState) { }

        public int Show(FragmentTransaction transaction, string tag)
        {
            Platform.Post(() =>
            {
                Dialog = new Dialog();
                View = OnCreateView(new LayoutInflater(), null, null);
                Platform.Dialog = this;
                OnActivityCreated(null);
            });
            return 0;
        }

        public void Dismiss()
        {
            if (Platform.Dialog == this)
                Platform.Dialog = null;
        }
    }

    public class FragmentManager
    {
        public FragmentTransaction BeginTransaction() => new FragmentTransaction();
    }

    public class FragmentTransaction { }
}

namespace Android.Content
{
    public class Context
    {
        public const string ConnectivityService = "connectivity";

        public Res.AssetManager Assets { get; } = new Res.AssetManager();

        /// <summary>
        /// Any other name gives null here, where Android returns a service for each system service
        /// name it knows.
        /// </summary>
        public object GetSystemService(string name) => name == ConnectivityService ? new Net.ConnectivityManager() : null;
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type) => Type = type;

        public Type Type { get; }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
}
