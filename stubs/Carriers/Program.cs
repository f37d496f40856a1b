// Stand-in for the carriers' web services (CTT, Chronopost, DPD, UPS, ViaDireta, Vasp, Torrestir, TNT, Nacex, DHL), which can't be had here.
// One HttpListener on 127.0.0.1:<port>; the first path segment names the carrier. It checks the credentials it was started with,
// numbers each shipment and answers with a label made from the request's own data.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Carriers
{
    public class Reply
    {
        public int Status = 200;
        public string ContentType = "application/json";
        public byte[] Body = new byte[0];

        public static Reply Text(int status, string contentType, string text) =>
            new Reply { Status = status, ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
    }

    public class Request
    {
        public string Method, Path, Query, Body;
        public string[] Segments;
        public NameValueCollectionLike Headers;
    }

    /// <summary>
    /// Unlike NameValueCollection, which keeps a list of values per name, this holds one string per
    /// name, so Add throws on a repeated name where NameValueCollection appends. Get returns null
    /// for an absent name as NameValueCollection.Get does, and names compare case-insensitively in
    /// both.
    /// </summary>
    public class NameValueCollectionLike : Dictionary<string, string>
    {
        public NameValueCollectionLike() : base(StringComparer.OrdinalIgnoreCase) { }
        public string Get(string name) => TryGetValue(name, out string value) ? value : null;
    }

    public static class Server
    {
        public static string User, Password;
        private static int _number;
        private static readonly ConcurrentDictionary<string, bool> Tokens = new ConcurrentDictionary<string, bool>();

        public static int Main(string[] args)
        {
            if (args.Length < 3 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: Carriers.exe <port> <user> <password>");
                return 1;
            }
            User = args[1];
            Password = args[2];
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Carriers listening on http://127.0.0.1:{port}/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                var request = new Request
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Query = context.Request.Url.Query,
                    Headers = new NameValueCollectionLike(),
                };
                foreach (string key in context.Request.Headers.AllKeys) request.Headers[key] = context.Request.Headers[key];
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request.Body = reader.ReadToEnd();
                request.Segments = request.Path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                Console.WriteLine($"{request.Method} {request.Path}");
                reply = Route(request);
            }
            catch (Exception ex)
            {
                reply = Reply.Text(500, "text/plain", ex.ToString());
            }
            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = reply.ContentType;
            context.Response.ContentLength64 = reply.Body.Length;
            context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            context.Response.Close();
        }

        private static Reply Route(Request request)
        {
            switch (request.Segments[0].ToLowerInvariant())
            {
                case "ctt": return Soap.Ctt(request);
                case "chronopost": return Soap.Chronopost(request);
                case "nacex": return Soap.Nacex(request);
                case "tnt": return Soap.Tnt(request);
                case "dpd": return Rest.Dpd(request);
                case "ups": return Rest.Ups(request);
                case "viadireta": return Rest.ViaDireta(request);
                case "vasp": return Rest.Vasp(request);
                case "torrestir": return Rest.Torrestir(request);
                case "dhl": return Rest.Dhl(request);
                default: return Reply.Text(404, "text/plain", "Unknown carrier: " + request.Path);
            }
        }

        /// <summary>The next shipment number of this server.</summary>
        public static int Next() => Interlocked.Increment(ref _number);

        public static bool Matches(string user, string password) => user == User && password == Password;

        public static string Md5(string text) =>
            string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));

        public static string NewToken()
        {
            string token = Guid.NewGuid().ToString("N");
            Tokens[token] = true;
            return token;
        }

        /// <summary>True when the Authorization header carries a token this server gave out (with or without "Bearer ").</summary>
        public static bool HasToken(Request request)
        {
            string value = request.Headers.Get("Authorization") ?? string.Empty;
            return Tokens.ContainsKey(value.StartsWith("Bearer ") ? value.Substring(7) : value);
        }

        public static bool HasBasic(Request request)
        {
            string value = request.Headers.Get("Authorization") ?? string.Empty;
            if (!value.StartsWith("Basic ")) return false;
            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(value.Substring(6))).Split(new[] { ':' }, 2);
            return pair.Length == 2 && Matches(pair[0], pair[1]);
        }

        public static Dictionary<string, string> Form(string text) =>
            (text ?? string.Empty).Split('&').Where(p => p.Contains("=")).Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));

        /// <summary>The label of a shipment in the format the request asked for (pdf, zpl or gif), made from its lines.</summary>
        public static byte[] Label(string format, params string[] lines)
        {
            lines = lines.Where(l => !string.IsNullOrEmpty(l)).ToArray();
            switch ((format ?? "pdf").ToLowerInvariant())
            {
                case "zpl":
                    return Encoding.ASCII.GetBytes("^XA" + string.Concat(lines.Select((l, i) => $"^FO40,{40 + i * 40}^A0N,30,30^FD{l}^FS")) + "^XZ");
                case "gif":
                    using (var bitmap = new Bitmap(400, 40 + lines.Length * 30))
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var font = new Font(FontFamily.GenericSansSerif, 12))
                    using (var stream = new MemoryStream())
                    {
                        graphics.Clear(Color.White);
                        for (int i = 0; i < lines.Length; i++) graphics.DrawString(lines[i], font, Brushes.Black, 20, 20 + i * 30);
                        bitmap.Save(stream, ImageFormat.Gif);
                        return stream.ToArray();
                    }
                default:
                    return Pdf(lines);
            }
        }

        /// <summary>A one-page PDF with the lines of text.</summary>
        public static byte[] Pdf(string[] lines)
        {
            string text = "BT /F1 12 Tf 40 800 Td 16 TL " + string.Concat(lines.Select(l =>
                "(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '")) + " ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {Encoding.GetEncoding("ISO-8859-1").GetByteCount(text)} >>\nstream\n{text}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
        }
    }
}
