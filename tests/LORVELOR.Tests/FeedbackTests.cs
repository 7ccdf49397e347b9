/*
 * Tests the Feedback form: the HTML mail it sends, the toast it shows for each empty field, the
 * case of no network, a mail server that is down, a mail server that never answers, and the labels
 * in both languages. Mail starts an Smtp.Server on MenuTests.SmtpPort that writes its certificate
 * to the file SMTP_CERT names. Tests that start none leave nothing listening on that port. A
 * TcpListener stands in where a server must stay silent.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Device;
using Xunit;

namespace LORVELOR.Tests
{
    public class FeedbackTests
    {
        // The Feedback screen with the fields typed in.
        static Phone Fill(string name, string email, string comments)
        {
            // Starts from a fresh app, waits 4 s to pass the splash, then opens the form from the
            // menu.
            Phone phone = MenuTests.Start();
            phone.Do("wait 4");
            phone.Do("tap btnFeedback");
            phone.Do("type txtname " + name);
            phone.Do("type txtemail " + email);
            phone.Do("type txtcomments " + comments);
            return phone;
        }

        /// <summary>
        /// Each call makes a new certificate and writes it over the same file, so the phone's trust
        /// follows whichever server the test opened.
        /// </summary>
        static Smtp.Server Mail() => new Smtp.Server(MenuTests.SmtpPort, Environment.GetEnvironmentVariable("SMTP_CERT"));

        [Fact]
        public void SendMailsTheFormHtmlEncodedAndClearsIt()
        {
            using Smtp.Server mail = Mail();
            using Phone phone = Fill("Sara <b>", "sara@example.com", "Fun & <b>fast</b>");
            // The wait of 2 s lets the send finish, so the toast and the cleared fields appear in
            // the combined screen text.
            string sent = phone.Do("tap btnSubmit") + phone.Do("wait 2");
            Assert.Contains("toast: Mail Send Sucessufully", sent);
            // Each field's empty value is matched together with the start of the next line, so
            // "\"\"" must be the whole value of that field and not the tail of another.
            Assert.Contains("txtname EditText \"\"\n  tvemail", sent);
            Assert.Contains("txtemail EditText \"\"\n  tccomment", sent);
            Assert.Contains("txtcomments EditText \"\"\n  btnSubmit", sent);
            // Single fails on zero or on two or more, so one tap must give exactly one message.
            MimeKit.MimeMessage message = Assert.Single(mail.Messages);
            Assert.Equal("feedback@cardservice.example", message.From.ToString());
            Assert.Equal("feedback@cardservice.example", message.To.ToString());
            Assert.Equal("Card App Feedback", message.Subject);
            // HTML encoding is checked in the body: "Sara <b>" becomes "Sara &lt;b&gt;" and "&"
            // becomes "&amp;".
            Assert.Contains("<td>Sara &lt;b&gt;</td>", message.HtmlBody);
            Assert.Contains("<td>sara@example.com</td>", message.HtmlBody);
            Assert.Contains("<td>Fun &amp; &lt;b&gt;fast&lt;/b&gt;</td>", message.HtmlBody);
        }

        [Fact]
        public void TheFirstEmptyFieldIsToastedAndNothingIsSent()
        {
            using Smtp.Server mail = Mail();
            // Comments are always empty, and the first empty field in the order name, email,
            // comments picks the toast: ("Sara", "", …) gives the email toast even though comments
            // is empty as well.
            foreach (var (name, email, toast) in new[] { ("", "", "Please Enter Name"), ("Sara", "", "Please Enter Email."), ("Sara", "sara@example.com", "Please Enter Comments.") })
            {
                using Phone phone = Fill(name, email, "");
                // The "\n" after the text makes the toast match in full, not as the prefix of a
                // longer one.
                Assert.Contains("toast: " + toast + "\n", phone.Do("tap btnSubmit"));
            }
            // Checked only after all three phones have tapped, so none of them may have sent.
            Assert.Empty(mail.Messages);
        }

        [Fact]
        public void WithNoNetworkNothingIsSent()
        {
            using Smtp.Server mail = Mail();
            using Phone phone = Fill("Sara", "sara@example.com", "Hello");
            // Wi-Fi goes off after the fields are typed, so only the send is affected.
            phone.Do("wifi off");
            // The expected text keeps the space before the line break, as the screen shows it.
            Assert.Contains("toast: Internet is not connected \n", phone.Do("tap btnSubmit"));
            Assert.Empty(mail.Messages);
        }

        [Fact]
        public void WithTheMailServerDownTheErrorIsToastedAndTheFieldsKept()
        {
            using Phone phone = Fill("Sara", "sara@example.com", "Hello");
            string failed = phone.Do("tap btnSubmit") + phone.Do("wait 1");
            // The toast starts with the exception's type name.
            Assert.Contains("toast: System.Net.Mail.SmtpException", failed);
            // The fields are not cleared when the send fails.
            Assert.Contains("txtcomments EditText \"Hello\"", failed);
        }

        [Fact]
        public void TheFormAnswersWhileTheMailServerIsSlow()
        {
            // The listener is started but never accepts, so the phone's connection can open but
            // gets no greeting, and the send waits.
            using var silent = new TcpListener(IPAddress.Loopback, MenuTests.SmtpPort);
            silent.Start();
            using Phone phone = Fill("Sara", "sara@example.com", "Hello");
            var clock = Stopwatch.StartNew();
            phone.Do("tap btnSubmit");
            // Typing after the tap must work and show the new name while the send is still
            // waiting.
            Assert.Contains("txtname EditText \"Sami\"", phone.Do("type txtname Sami"));
            // The tap and the typing together must return within 5 s.
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(5), "the screen was held for " + clock.Elapsed);
        }

        [Fact]
        public void LabelsAreArabicByDefaultAndEnglishAfterTheButton()
        {
            using (Phone phone = MenuTests.Start())
            {
                phone.Do("wait 4");
                string form = phone.Do("tap btnFeedback");
                Assert.Contains("[Feedback]", form);
                foreach (string label in new[] { "textView1 TextView \"قيمنا\"", "tvname TextView \"الإسم\"", "tvemail TextView \"البريد الألكتروني\"", "tccomment TextView \"رسالة\"", "btnSubmit Button \"إرسال\"" })
                    Assert.Contains(label + " font Font/JF Flat regular.ttf", form);
            }
            using (Phone phone = MenuTests.Start())
            {
                // BtnArabic is tapped on the splash, before the wait, so the language is set
                // before the menu and the form open.
                phone.Do("tap BtnArabic");
                phone.Do("wait 4");
                string form = phone.Do("tap btnFeedback");
                foreach (string label in new[] { "textView1 TextView \"Feedback\"", "tvname TextView \"Name\"", "tvemail TextView \"Email\"", "tccomment TextView \"Message\"", "btnSubmit Button \"Send\"" })
                    Assert.Contains(label, form);
            }
        }
    }
}
