/*
 * Plays looping audio and runs a timed slideshow of random cards from InitialScreen.ban, then
 * opens DisplayCard. Load_Banners waits 1.2 s per step. At each step it picks a random index,
 * stores it in the static getindex for DisplayCard to read, and decodes that card's Base64 image
 * into the banner. The static chk counts the steps and is reset to 1 in OnCreate. Once the steps
 * match the card count, the audio stops and DisplayCard starts. Get_Card is the card record that
 * InitialScreen fills from JSON.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using System;
using System.Threading.Tasks;
using Android.Hardware;
using static Android.Views.View;
using Android.Content;
using Android.Media;
using Android.Graphics;
using System.Collections.Generic;
using Android.Views.Animations;

namespace LORVELOR
{
    [Activity(Theme = "@style/Theme.Splash")]
    public class FlipView : Activity
    {
        /// <summary>
        /// This counter moves with chk. It is set to 5 in Load_Ban and reset to 0 when Load_Banners
        /// finishes.
        /// </summary>
        public static int chkf = 0;
        public MediaPlayer _player;
        /// <summary>
        /// This holds the index of the card shown most recently, which DisplayCard reads for its
        /// image and votes.
        /// </summary>
        public static int getindex = 0;
        ImageView img_Banner;
        ImageView img_Banner1;
        Button btn;
        /// <summary>
        /// This is the 1-based step counter. It is static, so it outlives an instance, which is why
        /// OnCreate and Offerpage reset it to 1.
        /// </summary>
        public  static int chk = 1;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            chk = 1;
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FlipView);
            // The player is released in OnDestroy. Load_Banners stops it when the slideshow ends.
            _player = MediaPlayer.Create(this, Resource.Raw.newaudio);
            _player.Looping = true;
            _player.Start();
            // Load_Banners returns at its first Task.Delay, so OnCreate carries on and wires the
            // click handler while the slideshow runs.
            Load_Banners();
            img_Banner = FindViewById<ImageView>(Resource.Id.imgbanners);
            img_Banner.Click += Displaypage;
            // cardDisplayed is 1 once DisplayCard has been shown and MainActivity has not yet
            // reset it. In that case DisplayCard opens straight away.
            if (MainActivity.cardDisplayed == 1)
            {

                var intent = new Intent(this, typeof(DisplayCard));
                StartActivity(intent);
            }
        }

        private void Displaypage(object sender, EventArgs e)
        {
            var cards=InitialScreen.ban;
        }

        /// <summary>
        /// Resetting chk to 1 restarts the card slideshow from its first step.
        /// </summary>
        private void Offerpage(object sender, EventArgs e)
        {
            chk = 1;
            Load_Banners();
        }

        /// <summary>
        /// Cycles through the bundled drawables Img1 to Img5 for chk values 1 to 5, and opens
        /// DisplayCard at step 5. Steps below 10 wait 2.2 s and play the animation; steps 6 to 10
        /// change no image.
        /// </summary>
        private async void Load_Ban()
        {
            try
            {
                while (chk <= 10)
                {
                    await Task.Delay(1200);
                    FindViewById<RelativeLayout>(Resource.Id.header);
                   
                    if (chk < 10)
                    {
                        await Task.Delay(1000);
                        Animation animFadeIn = AnimationUtils.LoadAnimation(this, Resource.Drawable.move);
                        img_Banner.StartAnimation(animFadeIn);
                    }
                    img_Banner = FindViewById<ImageView>(Resource.Id.imgbanners);
                    if (chk == 1)
                    {


                        img_Banner.SetImageResource(Resource.Drawable.Img1);
                    }
                    else if (chk == 2)
                    {


                        img_Banner.SetImageResource(Resource.Drawable.Img2);
                    }
                    else if (chk == 3)
                    {

                        img_Banner.SetImageResource(Resource.Drawable.Img3);

                    }
                    else if (chk == 4)
                    {

                        img_Banner.SetImageResource(Resource.Drawable.Img4);
                    }
                    else if (chk == 5)
                    {
                        img_Banner.SetImageResource(Resource.Drawable.Img5);
                        chkf = 5;
                        var intent = new Intent(this, typeof(DisplayCard));
                        StartActivity(intent);
                    }
                    

                    chk++;
                    chkf++;
                }
                
                
            }
            catch (Exception e)
            {

            }
        }

       

        /// <summary>
        /// With cc.Count cards the loop runs cc.Count times, because chk goes from 1 to Count. Each
        /// step picks an index with Random.Next(0, Count), whose upper bound is excluded. For
        /// example, 10 cards give 10 pictures over about 12 s, after which chk is 11. An empty list
        /// makes cc[0] throw, which the catch handles by finishing the activity.
        /// </summary>
        private async void Load_Banners()
        {
            try
            {
                List<Get_Card> cc = InitialScreen.ban;
                if (cc != null)
                {
                    // On the first step getindex is set at once, before the loop's first delay, so
                    // DisplayCard never reads a stale index from this run.
                    if (chk == 1)
                    {
                        int i = new Random().Next(0, cc.Count);
                        getindex = i;

                        string img = cc[i].CardIamge;
                        if (img != "")
                        {
                            img_Banner = FindViewById<ImageView>(Resource.Id.imgbanners);

                            var decodedString = Convert.FromBase64String(img);
                            Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);

                            Animation animFadeIn = AnimationUtils.LoadAnimation(this, Resource.Drawable.move);
                        }
                    }
                    while (chk <= cc.Count)
                    {
                        await Task.Delay(1200);
                        FindViewById<RelativeLayout>(Resource.Id.header);
                       
                        if (chk <= cc.Count)
                        {
                            int j = new Random().Next(0, cc.Count);
                            getindex = j;
                            string img = cc[j].CardIamge;
                            if (img != "")
                            {
                                img_Banner = FindViewById<ImageView>(Resource.Id.imgbanners);

                                var decodedString = Convert.FromBase64String(img);
                                Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);

                                img_Banner.SetImageBitmap(decodedByte);
                            }
                        }


                        // Every picture except the last one gets the move animation.
                        if (chk < cc.Count)
                        {
                            Animation animFadeIn = AnimationUtils.LoadAnimation(this, Resource.Drawable.move);

                            img_Banner.StartAnimation(animFadeIn);
                        }
                       
                       
                        
                        chk++;
                        chkf++;
                    }

                    if (cc != null)
                    {
                        // After the loop, chk - 1 equals cc.Count. So the audio stops and
                        // DisplayCard opens. The activity itself is not finished.
                        if (chk - 1 >= cc.Count)
                        {
                            chkf = 0;
                            _player.Looping = false;
                            _player.Stop();
                            var intent = new Intent(this, typeof(DisplayCard));
                            StartActivity(intent);
                        }
                    }

                    
                }
            }
            catch (Exception e)
            {
                // Any exception, such as invalid Base64 or an empty list, ends this activity.
                Finish();
            }
        }

        protected override void OnDestroy()
        {
            // This frees the native player created in OnCreate.
            _player.Release();
            base.OnDestroy();
        }
    }
    public class Get_CardImages
    {
        public List<Get_Card> Get_CardImagesResult;
    }

    /// <summary>
    /// One card from the service, holding its ID, its name and its image as a Base64 string. The
    /// CardIamge property reads and writes _CardImage.
    /// </summary>
    public class Get_Card
    {
        private string _CardID;

        private string _CardName;

        private string _CardImage;

        public string CardID
        {
            get
            {
                return _CardID;
            }
            set
            {
                _CardID = value;
            }
        }

        public string CardName
        {
            get
            {
                return _CardName;
            }
            set
            {
                _CardName = value;
            }
        }

        public string CardIamge
        {
            get
            {
                return _CardImage;
            }
            set
            {
                _CardImage = value;
            }
        }
    }
}
