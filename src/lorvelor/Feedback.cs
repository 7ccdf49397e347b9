/*
 * Collects a name, an email and a comment, and sends them as an HTML email over SMTP. On submit,
 * AddData checks that all three fields are filled and that Wi-Fi or mobile data is connected. It
 * then HTML-encodes each value into a table, reads the SMTP host, port and password from
 * environment variables, and sends the mail. Every outcome is reported with a toast, and the
 * fields are cleared only after a successful send.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Net.Mail;
using System.Net;
using System.Text;
using Android.Content;
using Android.Net;
using System.Json;
using Android.Graphics;

namespace LORVELOR
{
    [Activity(Theme = "@style/Theme.Splash")]
    public class Feedback : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The labels and the button share one font loaded from assets.
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Feedback);
            Button btncl = FindViewById<Button>(Resource.Id.btnSubmit);
            btncl.Click += MethodSave;
            Android.Graphics.Typeface font= Android.Graphics.Typeface.CreateFromAsset(this.Assets, "Font/JF Flat regular.ttf");
            TextView head = FindViewById<TextView>(Resource.Id.textView1);
            TextView name = FindViewById<TextView>(Resource.Id.tvname);
            TextView email = FindViewById<TextView>(Resource.Id.tvemail);
            TextView comment = FindViewById<TextView>(Resource.Id.tccomment);
            head.Typeface = font;
            name.Typeface = font;
            email.Typeface = font;
            comment.Typeface = font;
            btncl.Typeface = font;
            // With language 0 the label and button texts are replaced. Otherwise they keep the
            // texts from the layout.
            if (InitialScreen.language == 0)
            {
                head.Text = "قيمنا";
                name.Text = "الإسم";
                email.Text = "البريد الألكتروني";
               
                comment.Text = "رسالة";
                btncl.Text = "إرسال";
            }


            
        }
        /// <summary>
        /// AddData is async void, so this handler returns before the mail is sent. AddData handles
        /// its own exceptions.
        /// </summary>
        void MethodSave(object sender, EventArgs e)
        {

            AddData();



        }
        /// <summary>
        /// Validation, the connectivity check, building the body and sending all happen inside an
        /// outer try. Send errors are caught separately so they can be reported.
        /// </summary>
        public async void AddData()
        {
            EditText txtname = FindViewById<EditText>(Resource.Id.txtname);

            EditText txtemail = FindViewById<EditText>(Resource.Id.txtemail);

            EditText txtcomment = FindViewById<EditText>(Resource.Id.txtcomments);

            try
            {
                // The test is for exact emptiness, so text that is only spaces passes.
                if (txtname.Text != "" && txtemail.Text != "" && txtcomment.Text != "")
                {
                    // The code proceeds if either the Wi-Fi or the mobile network reports a
                    // connection. GetNetworkInfo can return null for a network type the device
                    // lacks, and that NullReferenceException reaches the outer catch.
                    ConnectivityManager mgr = (ConnectivityManager)GetSystemService(ConnectivityService);

                    NetworkInfo wifiInfo = mgr.GetNetworkInfo(ConnectivityType.Wifi);

                    NetworkInfo mobileInfo = mgr.GetNetworkInfo(ConnectivityType.Mobile);

                    if (wifiInfo.IsConnected || mobileInfo.IsConnected)

                    {
                        try
                        {

                            // Each user value goes through WebUtility.HtmlEncode, so markup
                            // characters become entities. For example, "a<b & c" becomes "a&lt;b
                            // &amp; c".
                            StringBuilder str = new StringBuilder();
                            str.Append("<html><body>");
                            str.Append("<table style= 'border:'2px' width:'100%' align:'centre' color:'black';' >");
                            str.Append("<tr>");
                            str.Append("<td>");
                            str.Append("<b>Name:</b></td>");
                            str.Append("<td>" + WebUtility.HtmlEncode(txtname.Text) + "</td>");
                            str.Append("</tr>");
                            str.Append("<br/>");
                            str.Append("<tr>");
                            str.Append("<td><b>Email Id:</b></td>");
                            str.Append("<td>" + WebUtility.HtmlEncode(txtemail.Text) + "</td>");
                            str.Append("</tr>");
                            str.Append("<br/>");

                            str.Append("<br/>");
                            str.Append("<tr>");
                            str.Append("<td><b>Comments:</b></td>");
                            str.Append("<td>" + WebUtility.HtmlEncode(txtcomment.Text) + "</td>");
                            str.Append("</tr>");
                            str.Append("<br/>");
                            str.Append("<br/>");

                            str.Append("</body>");
                            str.Append("</html>");



                            MailMessage mail = new MailMessage();
                            // The host comes from SMTP_HOST and falls back to smtp.gmail.com when
                            // that variable is not set.
                            SmtpClient smtpServer = new SmtpClient(System.Environment.GetEnvironmentVariable("SMTP_HOST") ?? "smtp.gmail.com");
                            mail.From = new MailAddress("feedback@cardservice.example");

                            mail.To.Add("feedback@cardservice.example");



                            mail.Subject = "Card App Feedback";
                            mail.Body = str.ToString();
                            mail.IsBodyHtml = true;
                            // SMTP_PORT defaults to 587. A value that is not numeric makes
                            // int.Parse throw FormatException, which the inner catch shows as a
                            // toast.
                            smtpServer.Port = int.Parse(System.Environment.GetEnvironmentVariable("SMTP_PORT") ?? "587");
                            // The password is read from SMTP_PASSWORD. The same address serves as
                            // sender, recipient and login name.
                            smtpServer.Credentials = new NetworkCredential("feedback@cardservice.example", System.Environment.GetEnvironmentVariable("SMTP_PASSWORD"));
                            // With EnableSsl, SmtpClient upgrades the connection with STARTTLS,
                            // which is what port 587 expects.
                            smtpServer.EnableSsl = true;
                            // The fields are cleared only after SendMailAsync completes without
                            // throwing, so a failed send keeps the user's input.
                            await smtpServer.SendMailAsync(mail);
                            Toast.MakeText(Android.App.Application.Context, "Mail Send Sucessufully", ToastLength.Short).Show();
                            txtname.Text = string.Empty;
                            txtemail.Text = string.Empty;
                            txtcomment.Text = string.Empty;

                        }
                        catch (System.Exception rr)
                        {
                            // The whole exception text, stack trace included, is shown in a long
                            // toast.
                            Toast.MakeText(Android.App.Application.Context, rr.ToString(), ToastLength.Long).Show();
                        }

                    }
                    else

                    {

                        Toast.MakeText(this,

                          "Internet is not connected ", ToastLength.Long).Show();

                    }
                }

                else
                {
                    // Only the first empty field is reported, checked in the order name, email,
                    // comment.
                    if (txtname.Text == "")
                    {
                        Toast.MakeText(Android.App.Application.Context, "Please Enter Name", ToastLength.Short).Show();
                    }


                    else if (txtemail.Text == "")
                    {
                        Toast.MakeText(Android.App.Application.Context, "Please Enter Email.", ToastLength.Short).Show();
                    }


                    else if (txtcomment.Text == "")
                    {
                        Toast.MakeText(Android.App.Application.Context, "Please Enter Comments.", ToastLength.Short).Show();
                    }

                }
            }

            catch (System.Exception er)
            {

                // This catches failures outside the send, such as the null network info described
                // above, and shows them in a long toast.
                Toast.MakeText(this,

                           er.ToString(), ToastLength.Long).Show();

            }
        }
    }
}
