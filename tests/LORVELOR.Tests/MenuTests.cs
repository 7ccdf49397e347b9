/*
 * Holds setup shared by every test class: a module initializer picks free loopback ports and puts
 * them, with the mail host and a certificate file name, in environment variables before any test
 * runs. Start resets the app's statics so each Phone begins as a new process would. The tests here
 * check the splash, the menu images in each language, and the rules page. Parallel runs are turned
 * off for the assembly, since all tests share these statics and ports.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORVELOR.Tests
{
    public class MenuTests
    {
        internal static int CardPort, SmtpPort;

        // The settings point the app at the stand-ins' free loopback ports before its statics are read.
        [ModuleInitializer]
        internal static void Settings()
        {
            CardPort = FreePort();
            Environment.SetEnvironmentVariable("CARD_SERVICE", "http://127.0.0.1:" + CardPort);
            SmtpPort = FreePort();
            Environment.SetEnvironmentVariable("SMTP_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("SMTP_PORT", SmtpPort.ToString());
            // GetTempFileName creates an empty file and returns its path; Smtp.Server writes its
            // certificate over that file.
            Environment.SetEnvironmentVariable("SMTP_CERT", System.IO.Path.GetTempFileName());
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port, which LocalEndpoint then reports.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // A phone with the app just started, as a new process has it.
        internal static Phone Start()
        {
            // The statics persist between tests in one process; language 0 gives the Arabic labels
            // a fresh start shows in these tests.
            InitialScreen.language = 0;
            // Reset so one test's cards can't carry into the next; the first test below expects
            // null when no service runs.
            InitialScreen.ban = null;
            return new Phone();
        }

        static void AssertMenuImages(string menu, string suffix)
        {
            // The suffix is "_A" for Arabic and "" for English; the "\n" after it makes the suffix
            // end the name, so "scanbtn\n" does not match "scanbtn_A\n".
            foreach (string image in new[] { "btnFeedback ImageButton image FeebackBtn", "btnrules ImageButton image Rulesbtn", "myButton ImageButton image scanbtn" })
                Assert.Contains(image + suffix + "\n", menu);
        }

        [Fact]
        public void StartShowsTheSplashThenTheArabicMenuWithNoCardsWhileTheServiceIsDown()
        {
            using Phone phone = Start();
            Assert.Contains("[InitialScreen]\n  BtnArabic Button \"English\"", phone.Screen());
            string menu = phone.Do("wait 4");
            Assert.Null(InitialScreen.ban);
            Assert.Contains("[MainActivity]", menu);
            AssertMenuImages(menu, "_A");
            // Back from the menu must not lead to the splash again.
            Assert.DoesNotContain("[InitialScreen]", phone.Do("back"));
        }

        [Fact]
        public void EnglishTurnsTheMenuAndTheRulesToEnglish()
        {
            using Phone phone = Start();
            // The splash button labelled "English" is BtnArabic; tapping it before the wait
            // switches the menu and the rules page to English.
            phone.Do("tap BtnArabic");
            string menu = phone.Do("wait 4");
            AssertMenuImages(menu, "");
            string rules = phone.Do("tap btnrules");
            Assert.Contains("webRules WebView page: You must collect 3-5 complete sets", rules);
            Assert.Contains("rules_label TextView \"Rules\"", rules);
        }

        [Fact]
        public void RulesShowTheArabicPageAndBackReturnsToTheMenu()
        {
            using Phone phone = Start();
            phone.Do("wait 4");
            string rules = phone.Do("tap btnrules");
            Assert.Contains("[rules]", rules);
            Assert.Contains("webRules WebView page: .يجب عليك جمع ٣-٥ مجموعات كاملة", rules);
            // The Arabic rules title must also carry the Bukra font.
            Assert.Contains("rules_label TextView \"القوانين\" font Font/29LT Bukra Regular.otf", rules);
            Assert.StartsWith("[MainActivity]", phone.Do("back"));
        }
    }
}
