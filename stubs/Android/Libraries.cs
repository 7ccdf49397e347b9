// Stand-ins for System.Json (in Xamarin's framework, not served on NuGet), read over System.Text.Json, and for
// ZXing.Net.Mobile (Android only), whose scanner waits for the phone's camera and answers a ZXing.Net Result.
using System.IO;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Android.App;

namespace System.Json
{
    public class JsonValue
    {
        readonly JsonNode node;

        internal JsonValue(JsonNode node) => this.node = node;

        static JsonValue Wrap(JsonNode node) =>
            node is Text.Json.Nodes.JsonObject ? new JsonObject(node) : node == null ? null : new JsonValue(node);

        public static JsonValue Load(Stream stream) => Wrap(JsonNode.Parse(stream));

        public virtual JsonValue this[string key] =>
            node.AsObject().TryGetPropertyValue(key, out JsonNode value) ? Wrap(value) : throw new Collections.Generic.KeyNotFoundException(key);

        public virtual JsonValue this[int index] => Wrap(node[index]);

        public static implicit operator string(JsonValue value) => value?.node.GetValue<string>();
    }

    public class JsonObject : JsonValue
    {
        internal JsonObject(JsonNode node) : base(node) { }
    }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public bool UseCustomOverlay { get; set; }

        public async Task<Result> Scan()
        {
            Platform.Camera = new TaskCompletionSource<string>();
            string text = await Platform.Camera.Task;
            Platform.Camera = null;
            // Each scan is reported as a QR code with no result points, whatever was shown to the
            // camera, where ZXing reports the format and points it decoded.
            return new Result(text, Encoding.UTF8.GetBytes(text), null, BarcodeFormat.QR_CODE);
        }
    }

    public class Resource
    {
        public class Id
        {
            public static int contentFrame;
        }

        public class Layout
        {
            public static int zxingscanneractivitylayout;
            public static int zxingscannerfragmentlayout;
        }
    }
}
