/*
 * Tests the card flow: startup card loading, the scan and slideshow, the card page's like,
 * dislike, description and done buttons. Each test drives a Phone with text commands such as "wait
 * N", "tap id" and "back", and checks the screen text that each command returns. xUnit builds a
 * new CardTests for each test, so each test gets its own CardService.Server on MenuTests.CardPort,
 * which Dispose closes. Serving swaps that server for one with fixed cards. The timings in the
 * helpers set which screen a test lands on.
 */
using System;
using System.Linq;
using Device;
using Xunit;

namespace LORVELOR.Tests
{
    public sealed class CardTests : IDisposable
    {
        /// <summary>
        /// Opened on the port that MenuTests.Settings put in CARD_SERVICE, so the app reaches it
        /// without further setup.
        /// </summary>
        readonly CardService.Server cards = new CardService.Server(MenuTests.CardPort);

        public void Dispose() => cards.Dispose();

        /// <summary>
        /// The card at FlipView.getindex in InitialScreen.ban; the tests treat it as the card the
        /// card page must show and the card whose likes are counted.
        /// </summary>
        static Get_Card Shown => InitialScreen.ban[FlipView.getindex];

        // Scans on the menu, then waits out the 6 s before the slideshow opens, and answers the screen.
        static string Scanned(Phone phone)
        {
            // The first 4 s get past the splash to MainActivity, where myButton exists.
            phone.Do("wait 4");
            phone.Do("tap myButton");
            // 7 s is past the 6 s noted above, so the returned screen is the slideshow, or the
            // menu again if the slideshow ended at once.
            return phone.Do("wait 7");
        }

        // Scans, then waits out the 6 s before the slideshow and its ten 1.2 s cards.
        static Phone OnCardPage(bool english)
        {
            Phone phone = MenuTests.Start();
            if (english)
                phone.Do("tap BtnArabic");
            Scanned(phone);
            // The 7 s already waited plus these 14 s make 21 s after the tap, past the 6 s delay
            // and ten cards of 1.2 s (18 s).
            phone.Do("wait 14");
            return phone;
        }

        // Card N of cards.json is a PNG N pixels wide.
        static string Bitmap(Get_Card card) => $"bitmap {card.CardID}x1";

        // The card service with just these cards, each with no image, in place of cards.json.
        CardService.Server Serving(params string[] ids)
        {
            // The class's server is closed first so the new one can take the same port; the
            // caller's using closes the new one.
            cards.Dispose();
            // Serving("1", "2") gives [{"CardID":"1","CardName":"Card
            // 1","CardIamge":""},{"CardID":"2",…}], and Serving() gives "[]", which the server
            // wraps as {"results":[]}.
            return new CardService.Server(MenuTests.CardPort, "[" + string.Join(",", ids.Select(id => $"{{\"CardID\":\"{id}\",\"CardName\":\"Card {id}\",\"CardIamge\":\"\"}}")) + "]");
        }

        [Fact]
        public void StartLoadsTheFirstTenCardsInTheServicesOrder()
        {
            using Phone phone = MenuTests.Start();
            Assert.StartsWith("[MainActivity]", phone.Do("wait 4"));
            // The IDs must be "1" to "10" in this order, so a reordered or shortened list fails.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), InitialScreen.ban.Select(card => card.CardID));
            Assert.Equal("أكشن كارد", InitialScreen.ban[0].CardName);
            // ban[9] has CardID "10", so its expected text is "bitmap 10x1".
            Assert.Equal("bitmap 10x1", Bitmap(InitialScreen.ban[9]));
        }

        [Fact]
        public void StartLoadsEveryCardWhenTheServiceHasFewerThanTen()
        {
            using CardService.Server three = Serving("1", "2", "3");
            using Phone phone = MenuTests.Start();
            Assert.StartsWith("[MainActivity]", phone.Do("wait 4"));
            // With three cards served, ban holds exactly those three.
            Assert.Equal(new[] { "1", "2", "3" }, InitialScreen.ban.Select(card => card.CardID));
        }

        [Fact]
        public void WithNoCardsTheSlideshowEndsAndItsAudioStops()
        {
            using CardService.Server none = Serving();
            using Phone phone = MenuTests.Start();
            // With "[]" served, 7 s after the tap the phone is back on the menu rather than on a
            // slideshow.
            string menu = Scanned(phone);
            Assert.StartsWith("[MainActivity]", menu);
            // No "audio:" line means no player is left on the screen's list after the slideshow
            // ends.
            Assert.DoesNotContain("audio:", menu);
        }

        [Fact]
        public void BackFromTheSlideshowStopsItsAudio()
        {
            using Phone phone = MenuTests.Start();
            Assert.Contains("audio: newaudio playing", Scanned(phone));
            // Back is pressed while the slideshow plays, and the menu that follows must show no
            // audio line.
            string menu = phone.Do("back");
            Assert.StartsWith("[MainActivity]", menu);
            Assert.DoesNotContain("audio:", menu);
        }

        [Fact]
        public void ScanPlaysTheSlideshowThenShowsTheLastCardOnTheCardPage()
        {
            using Phone phone = MenuTests.Start();
            phone.Do("wait 4");
            Assert.Contains("camera: scanning", phone.Do("tap myButton"));
            // 5 s after the tap is still inside the 6 s delay, so the menu is still up.
            Assert.StartsWith("[MainActivity]", phone.Do("wait 5"));
            // 3.5 s more makes 8.5 s, inside the slideshow's ten 1.2 s cards.
            string slide = phone.Do("wait 3.5");
            Assert.StartsWith("[FlipView]", slide);
            Assert.Contains("audio: newaudio playing, looping", slide);
            Assert.Contains("imgbanners ImageView bitmap ", slide);
            Assert.Contains(" animation move", slide);
            // 13 s more makes 21.5 s, past the 18 s of delay and cards, so the card page is up and
            // the slideshow's audio is gone.
            string card = phone.Do("wait 13");
            Assert.StartsWith("[DisplayCard]", card);
            Assert.DoesNotContain("audio:", card);
            // The card page's image must match the card at FlipView.getindex, traced through
            // Bitmap.
            Assert.Contains("myButton ImageView " + Bitmap(Shown), card);
            Assert.Contains("btnSubmit Button \"إنتهى\" font Font/JF Flat regular.ttf", card);
        }

        [Fact]
        public void LikeAndDislikeAreCountedForTheCardShown()
        {
            using Phone phone = OnCardPage(false);
            phone.Do("tap btnLike");
            phone.Do("wait 1");
            // The wait of 1 s gives the like request time to reach the server before Count reads
            // it under its lock.
            Assert.Equal((1, 0), cards.Count(Shown.CardID));
            phone.Do("tap btndislike");
            phone.Do("wait 1");
            // Counts add up per card: one like, then one dislike, gives (1, 0) and then (1, 1).
            Assert.Equal((1, 1), cards.Count(Shown.CardID));
        }

        [Fact]
        public void DescriptionShowsTheCardsNameAndCloses()
        {
            using Phone phone = OnCardPage(false);
            string dialog = phone.Do("tap btnicon");
            // One Contains call checks the dialog's four lines in order, with the card's name as
            // the description text.
            Assert.Contains("dialog:\n  titleCard TextView \"وصف\"\n  txtDescription TextView \"" + Shown.CardName + "\"\n  buttonClose Button \"انتهى\"", dialog);
            string card = phone.Do("tap buttonClose");
            Assert.StartsWith("[DisplayCard]", card);
            Assert.DoesNotContain("dialog:", card);
        }

        [Fact]
        public void DoneReturnsToTheMenu()
        {
            using Phone phone = OnCardPage(true);
            Assert.Contains("btnSubmit Button \"Done\"", phone.Screen());
            Assert.StartsWith("[MainActivity]", phone.Do("tap btnSubmit"));
        }
    }
}
