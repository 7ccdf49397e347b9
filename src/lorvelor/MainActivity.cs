/*
 * Home screen that links to the rules, the feedback form and the barcode scan. It picks
 * language-specific button images from InitialScreen.language and resets the shared cardDisplayed
 * flag. The scan button opens the ZXing scanner through Scannen. redirect_flipscreen starts
 * FlipView after 6 s without being awaited.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using ZXing.Mobile;
using ZXing;
using Android.Hardware;
using static Android.Views.View;

namespace LORVELOR
{
    [Activity(Theme = "@style/Theme.Splash")]
    public class MainActivity : Activity
    {
        int count = 1;
        /// <summary>
        /// DisplayCard sets this flag and FlipView reads it.
        /// </summary>
        public static int cardDisplayed = 0;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Resetting to 0 stops FlipView from jumping straight to DisplayCard on the next scan.
            cardDisplayed = 0;
            SetContentView(Resource.Layout.Main);


            ImageButton btnrules = FindViewById<ImageButton>(Resource.Id.btnrules);

            ImageButton btnfb = FindViewById<ImageButton>(Resource.Id.btnFeedback);

            ImageButton btnscan = FindViewById<ImageButton>(Resource.Id.myButton);

            // Language 1 uses the plain drawables, and any other value uses the _A variants.
            if(InitialScreen.language==1)
            {
                btnrules.SetImageResource(Resource.Drawable.Rulesbtn);
                btnfb.SetImageResource(Resource.Drawable.FeebackBtn);
                btnscan.SetImageResource(Resource.Drawable.scanbtn);
            }
            else
            {
                btnrules.SetImageResource(Resource.Drawable.Rulesbtn_A);
                btnfb.SetImageResource(Resource.Drawable.FeebackBtn_A);
                btnscan.SetImageResource(Resource.Drawable.scanbtn_A);
            }
            btnrules.Click += (sender, e) =>
            {

                var R_intent = new Intent(this, typeof(rules));
                StartActivity(R_intent);
            };
            btnfb.Click += (sender, e) =>
            {

                var F_intent = new Intent(this, typeof(Feedback));
                StartActivity(F_intent);
            };
            // Exceptions thrown by the scanner are caught here and produce no message.
            btnscan.Click += async delegate
            {
                try
                {
                    string text = await Scannen();
                    redirect_flipscreen();
                }
                catch(Exception e)
                {

                }

            };
        }

        /// <summary>
        /// After a 6 s wait this starts FlipView. Callers do not await it, so the timer runs
        /// independently of the scan.
        /// </summary>
        public async Task<int> redirect_flipscreen()
        {
           await Task.Delay(6000);

            var intent = new Intent(this, typeof(FlipView));
            StartActivity(intent);
            return 1;
        }

        public async Task<string> Scannen()
        {
            // The timer starts before the scanner opens, so FlipView is started 6 s later whether
            // or not a code has been read.
            redirect_flipscreen();
            MobileBarcodeScanner mobileBarcodeScanner = new MobileBarcodeScanner();
            mobileBarcodeScanner.UseCustomOverlay = false;
            ZXing.Result result = await mobileBarcodeScanner.Scan();


            return "";
        }

    }
}
