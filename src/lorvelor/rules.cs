/*
 * Displays the game rules in a WebView as an inline HTML page, with a heading label drawn in a
 * font loaded from the app assets. OnCreate first loads an English page, then switches on the
 * shared InitialScreen.language value. For 0 it sets an Arabic heading and loads an Arabic page
 * into the same WebView, replacing the English one. For any other value the English page and the
 * layout's own heading stay. No state is kept in fields; everything happens once in OnCreate.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Graphics;

namespace LORVELOR
{
    /// <summary>
    /// Only the splash theme is registered here; without MainLauncher this activity is not the
    /// launch entry and has to be opened by an intent from another screen.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash")]
    public class rules : Activity
    {
        /// <summary>
        /// Builds the whole screen in one pass, with no later updates, so a language change only
        /// shows the next time the activity is created.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // base.OnCreate runs first so the Activity is set up, including any restored state,
            // before content is attached to it.
            base.OnCreate(savedInstanceState);

            // Set the layout so it is the XML
            // 9/2/2016 - Set the layout of the Screen
            SetContentView(Resource.Layout.age_rules);

            // grab the webview based on ID
            WebView webrules = FindViewById<WebView>(Resource.Id.webRules);
            // Builds the English page: a style block declares a MyFont face from the asset folder
            // and a black body background, and the body renders white, justified, scrollable text.
            // The pieces are concatenated with no separators, so the markup has no line breaks and
            // every numbered step of the rules runs on inside a single paragraph.
            string html = "<html>" +
                            "<head>" +
                                "<style type=\"text/css\">" +
                                " @font-face {" +
                                    "font-family: MyFont;" +
                                    "src: url(\\\"file:///android_asset/font/29LT Bukra Regular.otf\\\")}" +
                                " body{background-color:rgba(0,0,0,1);}</style></head>" +
                                "<body style='text-align:justify;overflow: scroll;color:#fff;'><div style='text-align:justify;'>" +
                                "<p>  You must collect 3-5 complete sets (by the agreement) of land papers in different colors play Hachtaq Del beginning of the two players to five players maximum, if you are more than five players set you can play at one time using a full two sheets of Hachtaq Dell and Khalthm with some Hachtaq Dell created a game you collect leaves regions to form complete sets (full Set) and the player who reaches the number of groups agreed first is the winner could play Hachtaq del Kfriqin or more so that each component of the team is of two players and the winning team is the from one of his players can configure agreed groups and can the team to cooperate with each other so as not to bring orders to the hatred and help each to switch land among themselves or to stop an opponent's orders in order to be victorious teammate when your turn comes at the beginning of the play is in your hand 5 papers with the beginning of the distribution 1. pull the two sheets of clouds papers 2. now you can play three movements or less or not to play any movement and pass play to the player after you if you do not have more than seven sheets, movements that can do Haya A. landing money out of your hand in your bank in your community , whether securities or Action Card you want to turn it into a money b- dropping off to the land of your square c landing Action Card to the middle of the playing area to request an order from one of the players or all players by Action Card Played d move lands in the heart of your community , whether one land with two - sided or unzip one group or by moving the land from group to group 4. in case you stole a full set of one of the players baccarat (Mqlpetk Aaboe) you right in the order of Lands Group as they want without you calculated movement Additional 3. upon completion of your role should be in your hand 7 cards or less and in the case of increasing the number of sheets for 7 pulls a player random paper from your hand and throw it in the middle 4. when it 's your turn and not hand any paper is pulled seven sheets of papers clouds 1. put the money / securities Action in your bank - players can be forced some of them to pay sums of money through the Action Card and the money paid to be placed in the player paid him and adds them to the papers in his hand Bank - repaid the amount you are required in the case did not not have sufficient funds through your land as the value of all the land , but if you do not have only complete sets - if you add (tower, hotel, golf) a complete set , you can not Astmamal these buildings as seed money , but in one case and let 's do a players request Rent you do not have money in your bank - if you put the paper Action in your bank , you can not be used again until the game ends and is calculated as seed money value (unless baccarat essence), except for the tower and the hotel and the stadium you can take them from the bank your to your collection and Tapetr this one movement 2. Place the land papers in your own group in front of you in order to benefit from any land in your hand , you put it in your community so you can take advantage of the lease or the completion of their own group so that a complete set of the same color possesses Place areas leaves on top of each (each sheet there is the simple explanation of the number of land required of the same color shows to their own group completed) - All lands Bassaank vulnerable to theft or switch except the full range only paper (Mqlpetk Aaboe, and Qatk Mrberbh) - paper (private property ) protects the land or group of any theft or switch 3- playing Action Card sheets in the middle of each sheet Action Card with a detailed explanation shows the role played by when any player lowered any paper in his hand , he can not Astradjaha never much money in the bank for each player, and lands in front of him and the buildings that it only Haya which can be paid through the required amounts from you only you who choose the method of payment is not a player who would pay him no room to retrieve the money remaining in play, for example ... if you are asked to pay $ 2 million and you do not have only 5 million as a bargaining one paid the five million full and relive any of them if you pay the amount you are required by the lands Bassaank player must the other and put it in his name and he can not filed in the hand if you pay by paper Lands with two zones, the other Vllaab freedom to be placed on any direction he sees fit him if you were not own any land or money in the bank for you Atdf something if you do not have in your square , but a group or complete sets of Atdf you something. ..olkink Can play card rubble those people in your failure to make someone else pay.</p>" +
                                "<div>" +
                          "</body></html>";
            // The English page is loaded unconditionally so the WebView shows rules for every
            // language value. Naming utf-8 both in the MIME type and as the encoding argument
            // keeps the charset consistent for any non-ASCII characters, and a later LoadData on
            // the same view replaces this page rather than adding to it.
            webrules.LoadData(html, "text/html; charset=utf-8", "utf-8");
            
            //将访问到的资源设置为UTF_8的编码格式

            Typeface tf = Typeface.CreateFromAsset(Assets, "Font/29LT Bukra Regular.otf");
            
            // The label is a native view outside the WebView, so it gets its font through a
            // Typeface object, while the page text is styled only by its own CSS.
            TextView ruleslabel = FindViewById<TextView>(Resource.Id.rules_label);
            // The typeface is assigned before the switch changes the text, so both the Arabic
            // heading and the layout's default heading are drawn in this font.
            ruleslabel.Typeface = tf;
            
            // Only case 0 is handled; every other value, including an unknown language code, falls
            // through with no change, leaving the English page and the layout's label text.
            switch(InitialScreen.language)
            {
                case 0:
                    // Sets the Arabic heading; only Text changes, so the typeface set above still
                    // applies.
                    ruleslabel.Text = "القوانين";
                    // The Arabic page repeats the English page's style block but right-aligns the
                    // body, with the inner div justified, and numbers its steps with Arabic-Indic
                    // digits inside the text itself. As with the English page, the pieces join
                    // without line breaks, so the whole rule text sits in one paragraph that the
                    // WebView scrolls as a single block.
                    string rules = "<html>" +
                        "<head>" +
                            "<style type=\"text/css\">" +
                            " @font-face {font-family: MyFont;"+
                                "src: url(\\\"file:///android_asset/font/29LT Bukra Regular.otf\\\")}"+
                            " body{background-color:rgba(0,0,0,1);}</style></head>" +
                            "<body style='text-align:right;overflow: scroll;color:#fff;'><div style='text-align:justify;'>" +
                            "<p> .يجب عليك جمع ٣-٥ مجموعات كاملة (حسب الاتفاق) من أوراق الأراضي بألوان مختلفة" +
                            "تلعب هاشتاق ديل بداية من لاعبين اثنين الى خمسة لاعبين كحد اقصى ، في حالة كنتم مجموعة اكثر من خمسة لاعبين بإمكانكم اللعب في وقت واحد بإستخدام ورقتين كاملة من هاشتاق ديل و خلطهم مع بعض." +
                            "هاشتاق ديل هيا عبارة عن لعبة تقوم فيها بجمع أوراق المناطق لتكوين مجموعات كاملة (Full Set) واللاعب الذي يصل لعدد المجموعات المتفق عليها أولاً يعتبر فائزا." +
                            "يمكن لعب هاشتاق ديل كفريقين او اكثر بحيث يكون كل فريق مكون من لاعبين اثنين و الفريق الفائز هو من يستطيع احد لاعبيه تكوين المجموعات المتفق عليها و يستطيع الفريق التعاون مع بعضهم بحيث عدم توجيه الاوامر لبغضهم و مساعدة بعضهم في تبديل الاراضي فيما بينهم او ايقاف الفريق الخصم بالاوامر في سبيل ان ينتصر زميلك في الفريق." +
                            "عندما يأتي دورك في بداية اللعب يكون في يدك ٥ اوراق مع بداية التوزيع " +
                            "١- قم بسحب ورقتين من أوراق السحب " +
                            "٢- الان تستطيع لعب ٣ حركات او اقل او عدم لعب اي حركة وتمرير اللعب الى اللاعب الذي بعدك في حالة لم يكن لديك اكثر من ٧ اوراق ، الحركات التي تستطيع القيام بها هيا " +
                            "أ- انزال اموال من يدك في البنك الخاص بك في ساحتك سواء كانت اوراق مالية او اكشن كارد تريد تحويلها الى اموال " +
                            "ب- انزال ارض الى ساحتك " +
                            "ج- انزال اكشن كارد الى منتصف ساحة اللعب لطلب امر من احد اللاعبين او جميع اللاعبين حسب الاكشن كارد الملعوب " +
                            "د- تحريك الاراضي التي في ساحتك سواء بقلب احد الاراضي ذات الوجهين او بفك احد المجموعات او بتحريك ارض من مجموعة الى مجموعة " +
                            "٤- في حالة قمت بسرقة مجموعة كاملة من احد اللاعبين بكرت (مقلبتك يابوي) لك الحق في ترتيب اراضي المجموعة كما تشاء بدون ان تحسب عليك حركة اضافية " +
                            "٣- عند الانتهاء من دورك يجب أن يكون في يدك ٧ أوراق أو أقل و في حالة زيادة عدد الأوراق عن ٧ يسحب أحد اللاعبين ورقة عشوائية من يدك ويرميها في المنتصف " +
                            "٤- عندما يحين دورك و ليس بيدك أي ورقة يتم سحب ٧ ورقات من أوراق السحب." +
                            "١- قم بوضع النقود / أوراق الاكشن في البنك الخاص بك - يستطيع اللاعبون أن يرغموا بعضهم على دفع مبالغ مالية عن طريق الأكشن كارد والاموال المدفوعة توضع في بنك اللاعب المدفوع له ولا يضيفها إلى الاوراق التي في يده - يسدد المبلغ المطلوب منك في حالة لم تكن لديك أموال كافية عن طريق الأراضي الخاصة بك حسب قيمة كل أرض إلا اذا لم يكن لديك إلا مجموعات كاملة - في حالة قمت بإضافة ( برج ، فندق ، ملعب ) على مجموعة كاملة لا يمكنك إستمعمال هذه المباني كأموال إلا في حالة واحدة وهيا قيام أحد اللاعبين بطلب الأيجار منك ولم يكن لديك أموال في البنك الخاص بك - إذا قمت بوضع ورقة اكشن في البنك الخاص بك فلا يمكنك إستعمالها مرة أخرى حتى تنتهي اللعبة وتحسب كأموال بقيمتها (إلا بكرت جوهر) ، ما عدا البرج و الفندق و الملعب فإنه يمكنك نقلهم من البنك الخاص بك إلى مجموعتك و تعبتر هذه حركة واحدة " +
                            "٢- قم بوضع أوراق الأراضي في مجموعتك الخاصة أمامك لكي تستفيد من أي أرض في يدك عليك وضعها في ساحتك حتى تتمكن من الاستفادة من إيجارها أو إكمال المجموعة الخاصة بها لكي تمتلك مجموعة كاملة من نفس اللون قم بوضع أوراق المناطق فوق بعضها (كل ورقة يوجد عليها شرح مبسط يبين عدد الاراضي المطلوبة من نفس اللون لكي تكتمل المجموعة الخاصة بها) - جميع الاراضي التي بساحتك معرضة للسرقة أو التبديل ماعدا المجموعة الكاملة إلا بورقة (مقلبتك يابوي ، وقعتك مربربة) - ورقة (أملاك خاصة) تحمي الارض أو المجموعة من أي سرقة أو تبديل " +
                            "٣- قم بلعب اوراق الاكشن كارد في المنتصف كل ورقة اكشن كارد بها شرح تفصيلي يبين الدور الذي تقوم به." +
                            "عندما يقوم أي لاعب بإنزال أي ورقة في يده فإنه لا يمكنه إستراجعها أبداً الاموال التي في البنك الخاص لكل لاعب ، و الاراضي التي أمامه و المباني التي عليها فقط هيا التي يمكن أن تدفع من خلالها المبالغ المطلوبة منك فقط أنت الذي تختار طريقة الدفع وليس اللاعب الذي ستدفع له لا مجال لإسترجاع الاموال الباقية في اللعب ، مثلا ... اذا طلب منك دفع مبلغ ٢ مليون و لم يكن لديك إلا ٥ مليون كورقة واحدة تدفع ال ٥ مليون كاملة ولا تسترجع شيئاً منها إذا كنت تدفع المبلغ المطلوب منك عن طريق الاراضي التي بساحتك يجب على اللاعب الاخر وضعها في ساحته و لايمكنه رفعها في يده اذا كنت تدفع عن طريق ورقة اراضي ذات منطقتين ، فللاعب الاخر الحرية في وضعها على أي إتجاه يراه مناسباً له إذا لم تكن تملك أي أرض أو أموال في البنك فأنك لاتدفع شيئاً في حالة لم يكن لديك في ساحتك إلا مجموعة أو مجموعات كاملة فإنك لاتدفع شيء. ..ولكنك تستطيع ان تلعب كرت الدبش اللي في فشلك لجعل غيرك يدفع" +
                            "</p>" +
                            "<div>" +
                      "</body></html>";
                    // This second LoadData on the same WebView replaces the English page loaded
                    // earlier, so for language 0 only the Arabic rules are visible, using the same
                    // MIME type and encoding as before.
                    webrules.LoadData(rules, "text/html; charset=utf-8", "utf-8");
                    // Leaving the switch ends OnCreate, and nothing else in the activity depends
                    // on the language afterwards.
                    break;
            }
        }
    }
}
