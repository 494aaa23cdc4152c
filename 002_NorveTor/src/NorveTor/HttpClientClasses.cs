using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;

using System.IO;
using System.IO.Compression;

using System.Net.Http.Headers;

using Xamarin.Auth;
using System;

namespace NorveTor
{
    /// <summary>
    /// Sits in the handler chain and adds authorization and gzip handling to every outgoing
    /// request.
    /// </summary>
    public class HttpAPIHandlerRelease : DelegatingHandler
    {
        /// <summary>
        /// The requests go on to the network through a plain HttpClientHandler.
        /// </summary>
        public HttpAPIHandlerRelease() : base(new HttpClientHandler())
        {
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var oauth2Token = "Bearer " + "YOUR_API_TOKEN";

            // Asking for gzip is what lets the server send the compressed replies handled below.
            request.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));

            var correlationId = System.Guid.NewGuid();
            correlationId.ToString();

            // The value is added as given, without the typed header parser checking its format.
            request.Headers.TryAddWithoutValidation("authorization", oauth2Token);

            // A failed request throws to the caller.
            HttpResponseMessage response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            if (response.Content != null && response.Content.Headers.ContentEncoding.Contains("gzip"))
            {
                // Buffering the body first reads it whole from the connection, so the unpacking
                // wrapper reads from memory.
                await response.Content.LoadIntoBufferAsync();

                // Swapping in the unpacking content means callers read plain bytes through the
                // usual ReadAs methods.
                response.Content = new HttpGZipContent(await response.Content.ReadAsStreamAsync());

            }

            return response;
        }
    }

    public class HttpGZipContent : HttpContent
    {
        private readonly GZipStream _deflatedStream;

        public HttpGZipContent(Stream deflatedStream)
        {
            // The unpacked length is known only once the whole body is unpacked, so none is given.
            this._deflatedStream = new GZipStream(deflatedStream, CompressionMode.Decompress);
        }

        protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            return this._deflatedStream.CopyToAsync(stream);
        }

        protected override bool TryComputeLength(out long length)
        {
            length = 0;

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the GZipStream also disposes the buffered stream it wraps.
            this._deflatedStream.Dispose();
            base.Dispose(disposing);
        }
    }
}
