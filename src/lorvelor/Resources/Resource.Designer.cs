#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("LORVELOR.Resource", IsApplication = true)]

namespace LORVELOR
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource
    {
        static Resource()
        {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public static void UpdateIdValues()
        {
            global::ZXing.Mobile.Resource.Id.contentFrame = global::LORVELOR.Resource.Id.contentFrame;
            global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = global::LORVELOR.Resource.Layout.zxingscanneractivitylayout;
            global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = global::LORVELOR.Resource.Layout.zxingscannerfragmentlayout;
        }
        
        public partial class Attribute
        {
            
            static Attribute()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute()
            {
            }
        }
        
        public partial class Drawable
        {
            
            // aapt resource value: 0x7f020000
            public const int Background = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int chnlike = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int chnunlike = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int dislike = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int edit_text_style = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int FeebackBtn = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int FeebackBtn_A = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int Img1 = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int Img2 = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int Img3 = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int Img4 = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public const int Img5 = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public const int infoicon = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public const int like = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public const int Logo = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public const int move = 2130837519;
            
            // aapt resource value: 0x7f020010
            public const int Rulesbtn = 2130837520;
            
            // aapt resource value: 0x7f020011
            public const int Rulesbtn_A = 2130837521;
            
            // aapt resource value: 0x7f020012
            public const int scanbtn = 2130837522;
            
            // aapt resource value: 0x7f020013
            public const int scanbtn_A = 2130837523;
            
            // aapt resource value: 0x7f020014
            public const int Screen21 = 2130837524;
            
            // aapt resource value: 0x7f020015
            public const int splashscreen = 2130837525;
            
            static Drawable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable()
            {
            }
        }
        
        public partial class Id
        {
            
            // aapt resource value: 0x7f090015
            public const int BtnArabic = 2131230741;
            
            // aapt resource value: 0x7f090014
            public const int ProgressbarID = 2131230740;
            
            // aapt resource value: 0x7f090002
            public const int buttonClose = 2131230722;
            
            // aapt resource value: 0x7f090016
            public const int btnFeedback = 2131230742;
            
            // aapt resource value: 0x7f090004
            public const int btnLike = 2131230724;
            
            // aapt resource value: 0x7f090007
            public const int btnSubmit = 2131230727;
            
            // aapt resource value: 0x7f090006
            public const int btndislike = 2131230726;
            
            // aapt resource value: 0x7f090005
            public const int btnicon = 2131230725;
            
            // aapt resource value: 0x7f090017
            public const int btnrules = 2131230743;
            
            // aapt resource value: 0x7f090010
            public const int container = 2131230736;
            
            // aapt resource value: 0x7f090011
            public const int header = 2131230737;
            
            // aapt resource value: 0x7f090012
            public const int imgbanners = 2131230738;
            
            // aapt resource value: 0x7f090003
            public const int myButton = 2131230723;
            
            // aapt resource value: 0x7f090008
            public const int scrollView1 = 2131230728;
            
            // aapt resource value: 0x7f09000e
            public const int tccomment = 2131230734;
            
            // aapt resource value: 0x7f090009
            public const int textView1 = 2131230729;
            
            // aapt resource value: 0x7f09000c
            public const int tvemail = 2131230732;
            
            // aapt resource value: 0x7f09000a
            public const int tvname = 2131230730;
            
            // aapt resource value: 0x7f09000f
            public const int txtcomments = 2131230735;
            
            // aapt resource value: 0x7f090000
            public const int titleCard = 2131230720;
            
            // aapt resource value: 0x7f090001
            public const int txtDescription = 2131230721;
            
            // aapt resource value: 0x7f09000d
            public const int txtemail = 2131230733;
            
            // aapt resource value: 0x7f09000b
            public const int txtname = 2131230731;
            
            // aapt resource value: 0x7f090013
            public const int video_player_view = 2131230739;
            
            // aapt resource value: 0x7f090018
            public const int webRules = 2131230744;
            
            // aapt resource value: 0x7f090019
            public const int contentFrame = 2131230745;
            
            // aapt resource value: 0x7f09001a
            public const int rules_label = 2131230746;
            
            static Id()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id()
            {
            }
        }
        
        public partial class Layout
        {
            
            // aapt resource value: 0x7f030000
            public const int Description_Card_Dialog = 2130968576;
            
            // aapt resource value: 0x7f030001
            public const int DisplayCard = 2130968577;
            
            // aapt resource value: 0x7f030002
            public const int Feedback = 2130968578;
            
            // aapt resource value: 0x7f030003
            public const int FlipView = 2130968579;
            
            // aapt resource value: 0x7f030004
            public const int InitialScreen = 2130968580;
            
            // aapt resource value: 0x7f030005
            public const int Main = 2130968581;
            
            // aapt resource value: 0x7f030006
            public const int age_rules = 2130968582;
            
            // aapt resource value: 0x7f030007
            public const int zxingscanneractivitylayout = 2130968583;
            
            // aapt resource value: 0x7f030008
            public const int zxingscannerfragmentlayout = 2130968584;
            
            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout()
            {
            }
        }
        
        public partial class Mipmap
        {
            
            // aapt resource value: 0x7f040000
            public const int Icon = 2130903040;
            
            static Mipmap()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Mipmap()
            {
            }
        }
        
        public partial class Raw
        {
            
            // aapt resource value: 0x7f050000
            public const int newaudio = 2131034112;
            
            // aapt resource value: 0x7f050001
            public const int newvideo = 2131034113;
            
            static Raw()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw()
            {
            }
        }
        
        public partial class String
        {
            
            // aapt resource value: 0x7f060001
            public const int app_name = 2131099649;
            
            // aapt resource value: 0x7f060000
            public const int hello = 2131099648;
            
            static String()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String()
            {
            }
        }
        
        public partial class Style
        {
            
            // aapt resource value: 0x7f070000
            public const int Theme_Splash = 2131165184;
            
            static Style()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style()
            {
            }
        }
    }
}
#pragma warning restore 1591
