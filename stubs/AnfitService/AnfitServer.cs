// Stand-in for the ANFIT label web service. It takes the POSTed ANFIT_REQUEST of a job (ITEM
// elements with Quantita, Larghezza and Altezza in mm) and answers
// <ANFIT><ETICHETTA>ANFIT-<job>-<items>-<area></ETICHETTA></ANFIT>, the area being the total of
// quantity x width x height in square metres with two decimals. A request that is not such XML
// gets status 400.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace AnfitService
{
    public sealed class AnfitServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;

        /// <summary>
        /// Starts listening at prefix, e.g. "http://127.0.0.1:8731/anfit/".
        /// </summary>
        public AnfitServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }

                int status = 200;
                string body;
                try
                {
                    string request;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        request = reader.ReadToEnd();
                    body = Answer(request);
                }
                catch (Exception ex)
                {
                    status = 400;
                    body = "<ANFIT><ERRORE>" + SecurityElementEscape(ex.Message) + "</ERRORE></ANFIT>";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The reply to one request.
        /// </summary>
        public static string Answer(string request)
        {
            XElement root = XDocument.Parse(request).Root;
            if (root == null || root.Name != "ANFIT_REQUEST")
                throw new FormatException("ANFIT_REQUEST expected");
            var items = root.Elements("ITEM").ToList();
            double area = items.Sum(i => Number(i, "Quantita") * Number(i, "Larghezza") * Number(i, "Altezza")) / 1000000.0;
            string label = "ANFIT-" + (string)root.Attribute("Job") + "-" + items.Count + "-" + area.ToString("0.00", CultureInfo.InvariantCulture);
            return new XElement("ANFIT", new XElement("ETICHETTA", label)).ToString();
        }

        /// <summary>
        /// A number written with a point or a comma; missing or empty gives 0.
        /// </summary>
        private static double Number(XElement item, string name)
        {
            string text = ((string)item.Attribute(name) ?? "").Replace(',', '.');
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static string SecurityElementEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
