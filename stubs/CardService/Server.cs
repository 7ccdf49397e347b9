// Stand-in for the card web service (service.svc) that the app calls: on loopback, it serves the cards of its data
// file cards.json (or the cards that a test hands it) and counts likes and dislikes per card. Run: dotnet run --project stubs/CardService -- PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CardService
{
    public sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, (int Likes, int Dislikes)> counts = new Dictionary<string, (int Likes, int Dislikes)>();
        readonly string cards;

        public static void Main(string[] args)
        {
            using var server = new Server(int.Parse(args[0]));
            Console.WriteLine($"card service on http://127.0.0.1:{args[0]}/service.svc");
            Thread.Sleep(Timeout.Infinite);
        }

        public Server(int port, string cards = null)
        {
            this.cards = cards ?? File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "cards.json"));
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            _ = Serve();
        }

        public (int Likes, int Dislikes) Count(string cardId)
        {
            lock (counts)
                return counts.GetValueOrDefault(cardId);
        }

        async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Answer(context);
            }
        }

        // GET service.svc/Get_Cardimages and service.svc/Send_likes_dislikes/{id}/{name}/{like}/{dislike}, in any case.
        void Answer(HttpListenerContext context)
        {
            string[] path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Trim('/').Split('/');
            string call = path.Length > 1 && path[0].Equals("service.svc", StringComparison.OrdinalIgnoreCase) ? path[1].ToLowerInvariant() : "";
            string body = null;
            if (call == "get_cardimages" && path.Length == 2)
                body = "{\"results\":" + cards + "}";
            else if (call == "send_likes_dislikes" && path.Length == 6 && int.TryParse(path[4], out int like) && int.TryParse(path[5], out int dislike))
            {
                (int Likes, int Dislikes) count;
                lock (counts)
                {
                    count = counts.GetValueOrDefault(path[2]);
                    counts[path[2]] = count = (count.Likes + like, count.Dislikes + dislike);
                }
                Console.WriteLine($"card {path[2]} ({path[3]}): +{like} like, +{dislike} dislike; now {count.Likes} likes, {count.Dislikes} dislikes");
                body = JsonSerializer.Serialize(new { CardID = path[2], CardName = path[3], count.Likes, count.Dislikes });
            }
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body ?? "{\"error\":\"no such call\"}"));
            context.Response.Close();
        }

        public void Dispose() => listener.Close();
    }
}
