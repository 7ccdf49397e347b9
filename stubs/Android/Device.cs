// Stand-in for Xamarin.Android's Android.OS, Graphics, Media, Net and Hardware: what the app asks of the phone's hardware.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.Res;

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Graphics
{
    public class Typeface
    {
        public string Asset { get; private init; }

        // Fails, as on Android, where the asset is missing.
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            mgr.Open(path).Dispose();
            return new Typeface { Asset = path };
        }
    }

    public class Bitmap
    {
        public int Width { get; init; }
        public int Height { get; init; }
    }

    public static class BitmapFactory
    {
        static readonly byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10 };

        // Reads a PNG's size from its header; null for bytes that are no image.
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) =>
            length >= 24 && data.Skip(offset).Take(8).SequenceEqual(png) && Encoding.ASCII.GetString(data, offset + 12, 4) == "IHDR"
                ? new Bitmap { Width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(offset + 16)), Height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(offset + 20)) }
                : null;
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        public string Name { get; private init; }
        public bool Looping { get; set; }
        bool released;

        public static MediaPlayer Create(Context context, int resid) =>
            new MediaPlayer { Name = Path.GetFileNameWithoutExtension(Resources.File("Raw", resid)) };

        public void Start()
        {
            // A released player starts again here. Android throws IllegalStateException.
            if (!Platform.Playing.Contains(this))
                Platform.Playing.Add(this);
        }

        // Fails on a released player, as Android's IllegalStateException does.
        public void Stop()
        {
            if (released)
                throw new InvalidOperationException("the player is released");
            Platform.Playing.Remove(this);
        }

        public void Release()
        {
            Platform.Playing.Remove(this);
            released = true;
        }
    }
}

namespace Android.Net
{
    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class NetworkInfo
    {
        public bool IsConnected { get; init; }
    }

    // The phone has Wi-Fi and no mobile data.
    public class ConnectivityManager
    {
        public NetworkInfo GetNetworkInfo(ConnectivityType networkType) =>
            new NetworkInfo { IsConnected = networkType == ConnectivityType.Wifi && Platform.Wifi };
    }
}

namespace Android.Hardware
{
    public enum CameraFacing { Back = 0, Front = 1 }
}
