// Stand-in for the report endpoint that SimpleExceptionPostSender posts to, which can't be had
// here. It answers the sender's challenge exchange and stores each accepted report in a folder.
//   mono ReportEndpoint.exe <listen prefix, e.g. http://127.0.0.1:8080/report/> <store folder>
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs
{
    public class ReportEndpoint : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _store;
        // Issued challenges, id to value; each is taken out when a POST answers it.
        private readonly ConcurrentDictionary<string, string> _challenges = new ConcurrentDictionary<string, string>();
        private int _received;

        public ReportEndpoint(string prefix, string store)
        {
            _listener.Prefixes.Add(prefix);
            _store = store;
        }

        public void Start()
        {
            Directory.CreateDirectory(_store);
            _listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    if (context.Request.HttpMethod == "GET")
                        Challenge(context.Response);
                    else
                        context.Response.StatusCode = context.Request.HttpMethod == "POST" ? await Receive(context.Request) : 405;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Refused a request: " + ex.Message);
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }

        private void Challenge(HttpListenerResponse response)
        {
            string id = Guid.NewGuid().ToString("N"), value = Guid.NewGuid().ToString("N");
            _challenges[id] = value;
            var body = Encoding.ASCII.GetBytes(id + "," + value);
            response.OutputStream.Write(body, 0, body.Length);
        }

        private async Task<int> Receive(HttpListenerRequest request)
        {
            var body = new StreamContent(request.InputStream);
            body.Headers.ContentType = MediaTypeHeaderValue.Parse(request.ContentType);
            var parts = (await body.ReadAsMultipartAsync()).Contents;

            string Field(string name) => parts.FirstOrDefault(p => PartName(p) == name)?.ReadAsStringAsync().Result;
            string id = Field("id") ?? "", value;
            if (!_challenges.TryRemove(id, out value) || Field("response") != Md5Hex(id + value))
                return 403;

            var folder = Path.Combine(_store, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Interlocked.Increment(ref _received));
            Directory.CreateDirectory(folder);
            foreach (var part in parts)
            {
                var fileName = part.Headers.ContentDisposition.FileName;
                // Files keep their own name; form fields go to "<field>.txt".
                var target = fileName != null ? Path.GetFileName(fileName.Trim('"')) : PartName(part) + ".txt";
                File.WriteAllBytes(Path.Combine(folder, target), await part.ReadAsByteArrayAsync());
            }
            Console.WriteLine("Stored '{0}' in {1}", Field("subject"), folder);
            return 200;
        }

        private static string PartName(HttpContent part)
        {
            return Path.GetFileName(part.Headers.ContentDisposition.Name.Trim('"'));
        }

        private static string Md5Hex(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.ASCII.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        public static void Main(string[] args)
        {
            using (var endpoint = new ReportEndpoint(args[0], args[1]))
            {
                endpoint.Start();
                Console.WriteLine("Listening on {0}, storing reports in {1}", args[0], args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
