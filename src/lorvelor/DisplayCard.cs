/*
 * Shows one card chosen on the slideshow screen and lets the user send a like or a dislike for it.
 * The card is read from the static InitialScreen.ban list at the index FlipView.getindex, and its
 * Base64 image is decoded into the main image view. The two vote buttons build a GET URL from the
 * card's ID and name and pass it to LikeandDislike, which sends it without waiting. Setting
 * MainActivity.cardDisplayed to 1 here is what makes FlipView.OnCreate reopen this screen, and
 * MainActivity resets it to 0.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Net;
using System.IO;
using System.Json;
using Android.Graphics;

namespace LORVELOR
{
    [Activity(Theme = "@style/Theme.Splash")]
    public class DisplayCard : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DisplayCard);
            // While this stays 1, any new FlipView opens DisplayCard again from its OnCreate.
            // MainActivity.OnCreate sets it back to 0.
            MainActivity.cardDisplayed = 1;
            ImageButton likebtn = FindViewById<ImageButton>(Resource.Id.btnLike);
            ImageButton disbtn = FindViewById<ImageButton>(Resource.Id.btndislike);
            ImageButton btnicon = FindViewById<ImageButton>(Resource.Id.btnicon);
            likebtn.Click += Like;
            disbtn.Click += disLike;
            btnicon.Click += CatDialog;
            // ban stays null when InitialScreen's download failed or has not finished. The image
            // view then keeps whatever the layout gives it.
            List<Get_Card> cards = InitialScreen.ban;
            if (cards != null)
            {
                // This is the last random index FlipView picked. It is only valid while it is
                // below cards.Count.
                var index = FlipView.getindex;
                var disimg = cards[index].CardIamge;
                if (disimg != "")
                {
                    ImageView bimg = FindViewById<ImageView>(Resource.Id.myButton);
                    try
                    {
                        // An invalid Base64 string raises FormatException, which the catch below
                        // swallows, so the layout's image stays.
                        var decodedString = Convert.FromBase64String(disimg);
                        Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);

                        bimg.SetImageBitmap(decodedByte);
                    }
                    catch (FormatException)
                    {
                    }
                }
            }
            Button closebtn = FindViewById<Button>(Resource.Id.btnSubmit);
            Android.Graphics.Typeface font = Android.Graphics.Typeface.CreateFromAsset(this.Assets, "Font/JF Flat regular.ttf");
            closebtn.Typeface = font;
            // language is 0 unless the user pressed BtnArabic on InitialScreen, which sets it to
            // 1. Only the 0 case replaces the button text.
            if (InitialScreen.language == 0)
                closebtn.Text = "إنتهى";
            closebtn.Click += (sender, e) =>
            {

                // Finish is not called, so this screen stays on the back stack under the new
                // MainActivity.
                var R_intent = new Intent(this, typeof(MainActivity));
                StartActivity(R_intent);
            };
        }
        void CatDialog(object sender, EventArgs e)
        {
            FragmentTransaction ftf = FragmentManager.BeginTransaction();
            DescriptionDialog dialog = new DescriptionDialog(this);
            dialog.Show(ftf, "DescriptionDialog");
        }
        void Like (object sender, EventArgs e)
        {
            var cc = InitialScreen.ban;
            if (cc != null)
            {
                var indexpage = FlipView.getindex;
                // The ID falls back to "0" when it is empty or null. The name falls back to "0"
                // only when it is empty.
                string id = "0";
                if (cc[indexpage].CardID != "" && cc[indexpage].CardID != null)
                {
                    id = cc[indexpage].CardID;
                }
                string name = "0";
                if (cc[indexpage].CardName != "")
                {
                    name = cc[indexpage].CardName;
                }
                // The path ends with like and dislike flags, here "1/0". For example, ID "7" and
                // name "Rose" give .../Send_likes_dislikes/7/Rose/1/0.
                LikeandDislike(InitialScreen.service + "/Service.svc/Send_likes_dislikes/" + id + "/" + name + "/1/0", 1);
            }
        }

        void disLike (object sender, EventArgs e)
        {
            var cc = InitialScreen.ban;
            if (cc != null)
            {
                var indexpage = FlipView.getindex;
                string id = "0";
                if (cc[indexpage].CardID != "" && cc[indexpage].CardID != null)
                {
                    id = cc[indexpage].CardID;
                }
                string name = "0";
                if (cc[indexpage].CardName != "")
                {
                    name = cc[indexpage].CardName;
                }
                // A dislike sends the flags reversed as "0/1", with the same ID and name fallbacks
                // as Like.
                LikeandDislike(InitialScreen.service + "/Service.svc/Send_likes_dislikes/" + id + "/" + name + "/0/1", 0);
            }
        }

        /// <summary>
        /// This method is async void, so the click handlers return at the first await. A
        /// WebException, including a timeout after 12000 ms, is caught and produces no message.
        /// </summary>
        public async void LikeandDislike(string url, int lke)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = "application/json";
            request.Timeout = 12000;
            try
            {
                using (System.Net.WebResponse response = await request.GetResponseAsync())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // JSON parsing runs on a thread-pool thread through Task.Run so it does
                        // not block the UI thread.
                        JsonValue jsonDoc = await Task.Run(() => JsonObject.Load(stream));

                    }
                }
               
            }
            catch (WebException ex)
            {

            }
        }
    }
}
