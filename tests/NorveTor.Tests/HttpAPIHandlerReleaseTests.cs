using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NorveTor;
using Xunit;

namespace NorveTor.Tests
{
    public class HttpAPIHandlerReleaseTests
    {
        // Answers one request on the listener with the given gzip body and returns the request's
        // head as it arrived.
        private static async Task<string> ServeOnceAsync(TcpListener listener, byte[] gzipBody)
        {
            using TcpClient connection = await listener.AcceptTcpClientAsync();
            NetworkStream stream = connection.GetStream();
            var head = new StringBuilder();
            var buffer = new byte[4096];
            while (!head.ToString().Contains("\r\n\r\n"))
            {
                int read = await stream.ReadAsync(buffer);
                head.Append(Encoding.ASCII.GetString(buffer, 0, read));
            }
            string reply = "HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Encoding: gzip\r\n"
                + $"Content-Length: {gzipBody.Length}\r\nConnection: close\r\n\r\n";
            await stream.WriteAsync(Encoding.ASCII.GetBytes(reply));
            await stream.WriteAsync(gzipBody);
            return head.ToString();
        }

        [Fact]
        public async Task AGzipReplyReachesTheCallerUnpacked()
        {
            string text = string.Concat(Enumerable.Repeat("Chez Dupont, 12 rue des Lilas. ", 40));
            var packed = new MemoryStream();
            using (var gzip = new GZipStream(packed, CompressionMode.Compress, true))
                gzip.Write(Encoding.UTF8.GetBytes(text));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<string> server = ServeOnceAsync(listener, packed.ToArray());

            using var client = new HttpClient(new HttpAPIHandlerRelease());
            HttpResponseMessage response = await client.GetAsync($"http://127.0.0.1:{port}/GetDataPackage");
            string received = await response.Content.ReadAsStringAsync();
            string request = await server;
            listener.Stop();

            Assert.Equal(text, received);
            Assert.Equal(Encoding.UTF8.GetByteCount(text), response.Content.Headers.ContentLength);
            Assert.Contains("Accept-Encoding: gzip", request, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public async Task AFailedRequestThrowsToTheCaller()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using var client = new HttpClient(new HttpAPIHandlerRelease());
            await Assert.ThrowsAsync<HttpRequestException>(() => client.GetAsync($"http://127.0.0.1:{port}/"));
        }
    }
}
