// Stand-in for Xamarin.Android's Android.Views, Android.Views.Animations, Android.Widget and Android.Webkit:
// views inflated from the layout XML, found by id, clicked by the phone, showing text, images and pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views.Animations;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; } = -1;
        public Animation Animation { get; private set; }

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        /// <summary>
        /// Only records the animation for the screen listing; unlike Android, nothing is played.
        /// </summary>
        public void StartAnimation(Animation animation) => Animation = animation;
    }

    public class ViewGroup : View
    {
        public List<View> Children { get; } = new List<View>();

        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = Create(XDocument.Load(Resources.File("Layout", resource)).Root);
            if (root == null || !attachToRoot)
                return view;
            root.Children.Add(view);
            return root;
        }

        static View Create(XElement element)
        {
            Type type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t))
                ?? throw new InvalidOperationException("Error inflating class " + element.Name.LocalName);
            var view = (View)Activator.CreateInstance(type);
            if ((string)element.Attribute(android + "id") is string id)
                view.Id = Resources.Identifier(id.Substring(id.IndexOf('/') + 1), "Id");
            if (view is Widget.TextView text)
                text.Text = (string)element.Attribute(android + "text") ?? "";
            foreach (XElement child in element.Elements())
                ((ViewGroup)view).Children.Add(Create(child));
            return view;
        }
    }

    public enum WindowFeatures { NoTitle = 1 }

    public class Window
    {
        /// <summary>
        /// Always returns true and does nothing, unlike Android, which throws once the content view
        /// has been set.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) => true;
    }
}

namespace Android.Views.Animations
{
    public class Animation
    {
        public string Name { get; init; }
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            string file = Resources.File("Drawable", id);
            XDocument.Load(file);
            return new Animation { Name = Path.GetFileNameWithoutExtension(file) };
        }
    }
}

namespace Android.Widget
{
    using Android.App;
    using Android.Views;

    public class TextView : View
    {
        public string Text { get; set; } = "";
        public Typeface Typeface { get; set; }
    }

    public class Button : TextView { }

    public class EditText : TextView { }

    public class ImageView : View
    {
        public string Image { get; private set; }
        public Bitmap Bitmap { get; private set; }

        public void SetImageResource(int resId)
        {
            Image = Path.GetFileNameWithoutExtension(Resources.File("Drawable", resId));
            Bitmap = null;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            Bitmap = bm;
            Image = null;
        }
    }

    public class ImageButton : ImageView { }

    public class RelativeLayout : ViewGroup { }

    public enum ToastLength { Short, Long }

    public class Toast
    {
        string text;

        /// <summary>
        /// The duration is ignored, and Show only queues the text for the phone's screen listing
        /// instead of displaying it.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Platform.Toasts.Add(text);
    }
}

namespace Android.Webkit
{
    public class WebView : Views.View
    {
        public string Data { get; private set; }

        /// <summary>
        /// The MIME type and encoding are ignored; the string is only stored, not rendered as
        /// Android would.
        /// </summary>
        public void LoadData(string data, string mimeType, string encoding) => Data = data;
    }
}
