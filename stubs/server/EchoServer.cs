// Stand-in for the sync server: an HttpListener on 127.0.0.1 at the caller's port that answers each
// request with status 200 and the request's own body.
using System;
using System.IO;
using System.Net;
using System.Threading;

internal sealed class EchoServer : IDisposable {

    private readonly HttpListener listener = new HttpListener();

    internal EchoServer(int port) {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve() {
        try {
            while (true) {
                HttpListenerContext context = listener.GetContext();
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                context.Response.StatusCode = 200;
                context.Response.OutputStream.Write(body.ToArray());
                context.Response.Close();
            }
        } catch (HttpListenerException) {
        } catch (ObjectDisposedException) {
        }
    }

    public void Dispose() {
        listener.Close();
    }
}
