// Stand-in for the mail server that the feedback form sends to (smtp.gmail.com, port 587), on the served package
// SmtpServer: on loopback, STARTTLS under a self-signed certificate made at start and written to the file that SMTP_CERT
// names (the phone trusts it), any login accepted, each message printed. Run: dotnet run --project stubs/Smtp -- PORT
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace Smtp
{
    public sealed class Server : MessageStore, IDisposable
    {
        readonly CancellationTokenSource stop = new CancellationTokenSource();
        public readonly List<MimeMessage> Messages = new List<MimeMessage>();

        public static void Main(string[] args)
        {
            using var server = new Server(int.Parse(args[0]), Environment.GetEnvironmentVariable("SMTP_CERT"));
            Console.WriteLine($"mail server on 127.0.0.1:{args[0]}, certificate in {Environment.GetEnvironmentVariable("SMTP_CERT")}");
            Thread.Sleep(Timeout.Infinite);
        }

        public Server(int port, string certificateFile)
        {
            using RSA key = RSA.Create(2048);
            var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("localhost");
            names.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(names.Build());
            using X509Certificate2 made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
            File.WriteAllBytes(certificateFile, made.Export(X509ContentType.Cert));
            X509Certificate2 certificate = X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
            ISmtpServerOptions options = new SmtpServerOptionsBuilder().ServerName("localhost")
                .Endpoint(endpoint => endpoint.Endpoint(new IPEndPoint(IPAddress.Loopback, port)).IsSecure(false).Certificate(certificate))
                .Build();
            var services = new SmtpServer.ComponentModel.ServiceProvider();
            services.Add(this);
            services.Add(new Login());
            _ = new global::SmtpServer.SmtpServer(options, services).StartAsync(stop.Token);
        }

        public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            // Messages are kept in memory for the tests and never delivered to any mailbox, unlike
            // the real mail server.
            MimeMessage message = MimeMessage.Load(new MemoryStream(buffer.ToArray()));
            lock (Messages)
                Messages.Add(message);
            Console.WriteLine($"mail from {message.From} to {message.To}, subject \"{message.Subject}\":\n{message.HtmlBody ?? message.TextBody}");
            return Task.FromResult(SmtpResponse.Ok);
        }

        class Login : UserAuthenticator
        {
            public override Task<bool> AuthenticateAsync(ISessionContext context, string user, string password, CancellationToken cancellationToken) =>
                Task.FromResult(true);
        }

        public void Dispose() => stop.Cancel();
    }
}
