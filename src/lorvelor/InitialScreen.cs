/*
 * Launcher screen that downloads the card list and then moves on to MainActivity. Getbanners
 * fetches JSON from the service base URL and stores ten cards in the static ban, which the other
 * screens read. Whether or not the download works, it waits 2 s and then opens MainActivity. The
 * language button sets the static language flag that later screens check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZXing.Mobile;
using ZXing;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Hardware;
using static Android.Views.View;

namespace LORVELOR
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true)]
    public class InitialScreen : Activity
    {
        /// <summary>
        /// language is 0 by default and becomes 1 after BtnArabic is pressed. Every other screen
        /// reads it.
        /// </summary>
        public static int language;
        Button btn_Arb;
      
        /// <summary>
        /// This stays null until a response arrives. FlipView and DisplayCard test for null before
        /// indexing it.
        /// </summary>
        public static List<Get_Card> ban = null;
        /// <summary>
        /// The base URL comes from CARD_SERVICE, with a built-in default host when that variable is
        /// not set.
        /// </summary>
        public static string service = System.Environment.GetEnvironmentVariable("CARD_SERVICE") ?? "http://mobileapp.cardservice.example";
       
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.InitialScreen);

            btn_Arb = FindViewById<Button>(Resource.Id.BtnArabic);
            btn_Arb.Click += Arbmethod;
         
            Getbanners();
        }
        public void Arbmethod(object sender, EventArgs e)
        {

            language = 1;
           
        }

        /// <summary>
        /// The loop always reads results[0] to results[9]. With fewer results, indexing throws, the
        /// catch swallows it, and ban keeps the cards added before the failure.
        /// </summary>
        public async void Getbanners()
        {
            string Url = service + "/service.svc/Get_Cardimages";
            

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "GET";
            request.ContentType = "application/json";
            request.Timeout = 12000;
            try
            {
                using (System.Net.WebResponse response = await request.GetResponseAsync())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        JsonValue jsonDoc = await Task.Run(() => JsonObject.Load(stream));

                        ban = new List<Get_Card>();

                        for (int i = 0; i < 10; i++)
                        {
                            Get_Card card = new Get_Card();
                            {
                                // Each JsonValue is converted implicitly to a string.
                                card.CardIamge = jsonDoc["results"][i]["CardIamge"];
                                card.CardID = jsonDoc["results"][i]["CardID"];
                                card.CardName = jsonDoc["results"][i]["CardName"];
                            }
                            ban.Add(card);
                        }

                        
                      
                    }
                }
            }
            catch (Exception ex)
            {

            }
           
           
            // This call sits after the try/catch, so navigation happens on both success and
            // failure. It is not awaited.
            redirect_mainscreen();
        }

        public async Task<int> redirect_mainscreen()
        {
            // The 2 s delay keeps the splash screen visible before it is replaced.
            await Task.Delay(2000);

            var intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            // Finish removes this screen from the back stack, so Back does not return to it.
            Finish();
            return 1;
        }
    }
}
