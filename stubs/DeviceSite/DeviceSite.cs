// Stand-in for the phone maker's developer web server (developer.vendor.example), which can't be
// had here. Settings → Devices reads the device-profile list (atom_xml/mdn_oddpackage.xml) from it,
// then the profile zips and pictures that the list links to. This server answers every request
// with the file of the same path below a folder, whatever host the URL names, so the program
// reaches it through a proxy setting (the defaultProxy in DeviceManager.exe.config) with its URLs
// unchanged. The run that uses it writes the folder.
//
//   mono DeviceSite.exe <folder> [port]      (port 8080 by default; Enter stops it)
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace DeviceSite
{
    public sealed class DeviceSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;

        /// <summary>Serves the files below root on every address of this machine, on port.</summary>
        public DeviceSite(string root, int port)
        {
            this.root = Path.GetFullPath(root);
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "DeviceSite" }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                using (HttpListenerResponse response = context.Response)
                {
                    string path = Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
                    if (!File.Exists(path))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    byte[] content = File.ReadAllBytes(path);
                    string extension = Path.GetExtension(path).ToLowerInvariant();
                    response.ContentType = extension == ".xml" ? "text/xml" : extension == ".zip" ? "application/zip"
                        : extension == ".png" ? "image/png" : "application/octet-stream";
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DeviceSite.exe <folder> [port]");
                return 2;
            }
            using (new DeviceSite(args[0], args.Length > 1 ? int.Parse(args[1]) : 8080))
            {
                Console.WriteLine("Serving {0}; Enter stops.", args[0]);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
