// Stands in for the internet connectivity-check endpoint (an HTTP GET answered "204 No Content"), which these
// machines can't reach. It listens on the loopback address and becomes the process's default web proxy, so the
// game's check reaches it instead of the internet.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Network
{
    public static class ConnectivityEndpoint
    {
        private static TcpListener _listener;

        /// <summary>Starts the endpoint once and points the default web proxy at it.</summary>
        public static void Start()
        {
            if (_listener != null) return;
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port);
            Task.Run(serve);
        }

        private static async Task serve()
        {
            while (true)
            {
                using (var client = await _listener.AcceptTcpClientAsync())
                {
                    var stream = client.GetStream();
                    var buffer = new byte[4096];
                    int read = await stream.ReadAsync(buffer, 0, buffer.Length);
                    string request = Encoding.ASCII.GetString(buffer, 0, read);
                    string status = request.Contains("/generate_204 ") ? "204 No Content" : "404 Not Found";
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    await stream.WriteAsync(answer, 0, answer.Length);
                }
            }
        }
    }
}
