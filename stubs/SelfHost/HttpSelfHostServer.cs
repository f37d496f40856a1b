// Stand-in for System.Web.Http.SelfHost (HttpSelfHostConfiguration, HttpSelfHostServer): an HttpListener on the base address
// that hands each request to Web API's HttpServer and writes its answer back.
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace System.Web.Http.SelfHost
{
    /// <summary>
    /// Only the base address is kept; the library's configuration also offers settings such as
    /// MaxReceivedMessageSize, TransferMode and ClientCredentialType, which have no counterpart
    /// here.
    /// </summary>
    public class HttpSelfHostConfiguration : HttpConfiguration
    {
        public HttpSelfHostConfiguration(string baseAddress) : this(new Uri(baseAddress))
        {
        }

        public HttpSelfHostConfiguration(Uri baseAddress)
        {
            BaseAddress = baseAddress;
        }

        public Uri BaseAddress { get; }
    }

    public class HttpSelfHostServer : HttpServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        public HttpSelfHostServer(HttpSelfHostConfiguration configuration) : base(configuration)
        {
            string prefix = configuration.BaseAddress.GetLeftPart(UriPartial.Path);
            _listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
        }

        /// <summary>Starts listening; each request is served on its own task.</summary>
        public Task OpenAsync()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await _listener.GetContextAsync();
                    }
                    catch (Exception) when (!_listener.IsListening)
                    {
                        return;
                    }
                    _ = Task.Run(() => ServeAsync(context));
                }
            });
            return Task.FromResult(0);
        }

        public Task CloseAsync()
        {
            _stop.Cancel();
            _listener.Close();
            return Task.FromResult(0);
        }

        private async Task ServeAsync(HttpListenerContext context)
        {
            HttpListenerResponse answer = context.Response;
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                var body = new MemoryStream();
                await context.Request.InputStream.CopyToAsync(body);
                body.Position = 0;
                request.Content = new StreamContent(body);
                foreach (string name in context.Request.Headers.AllKeys)
                {
                    string[] values = context.Request.Headers.GetValues(name);
                    if (!request.Headers.TryAddWithoutValidation(name, values))
                        request.Content.Headers.TryAddWithoutValidation(name, values);
                }

                using (HttpResponseMessage response = await SendAsync(request, _stop.Token))
                {
                    answer.StatusCode = (int)response.StatusCode;
                    answer.StatusDescription = response.ReasonPhrase ?? response.StatusCode.ToString();
                    foreach (var header in response.Headers)
                        answer.Headers.Add(header.Key, string.Join(", ", header.Value));
                    byte[] bytes = response.Content == null ? new byte[0] : await response.Content.ReadAsByteArrayAsync();
                    if (response.Content != null)
                    {
                        answer.ContentType = response.Content.Headers.ContentType?.ToString();
                        foreach (var header in response.Content.Headers.Where(h => h.Key != "Content-Length" && h.Key != "Content-Type"))
                            answer.Headers.Add(header.Key, string.Join(", ", header.Value));
                    }
                    answer.ContentLength64 = bytes.Length;
                    await answer.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ex)
            {
                answer.StatusCode = (int)HttpStatusCode.InternalServerError;
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(ex.Message);
                answer.OutputStream.Write(bytes, 0, bytes.Length);
            }
            finally
            {
                answer.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _listener.IsListening)
                CloseAsync();
            base.Dispose(disposing);
        }
    }
}
