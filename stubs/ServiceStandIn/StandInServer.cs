// Stand-in for the maker's web service and the mail service's XML-RPC API, which can't be had
// here. It listens on localhost at the addresses that src/IxtaTec/App.config names, answers the
// SOAP calls GetHesVersion and SENDHESSEMAIL and the XML-RPC calls
// transactional._mails.CreateTransactionalMail and templates.get, and writes every request
// and mail to its outbox folder as a text file.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using CookComputing.XmlRpc;

namespace ServiceStandIn
{
    public class StandInServer
    {
        public const string Prefix = "http://localhost:8731/";
        const string SoapNamespace = "http://tempuri.org/";

        readonly HttpListener listener = new HttpListener();
        readonly string version;
        readonly string outbox;
        readonly string templates;

        public StandInServer(string version, string outbox, string templates)
        {
            this.version = version;
            this.outbox = outbox;
            this.templates = templates;
            listener.Prefixes.Add(Prefix);
        }

        public void Start()
        {
            Directory.CreateDirectory(outbox);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Answer(context); });
            }
        }

        void Answer(HttpListenerContext context)
        {
            string request;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                request = reader.ReadToEnd();

            string reply;
            try
            {
                if (context.Request.Headers["SOAPAction"] != null)
                    reply = Soap(request);
                else
                    reply = XmlRpc(request);
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                reply = e.Message;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        string Soap(string request)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace ns = SoapNamespace;
            XElement call = XDocument.Parse(request).Root.Element(soap + "Body").Elements().First();
            XElement result = new XElement(ns + (call.Name.LocalName + "Response"));
            switch (call.Name.LocalName)
            {
                case "GetHesVersion":
                    result.Add(new XElement(ns + "GetHesVersionResult", version));
                    break;
                case "SENDHESSEMAIL":
                    Record("SENDHESSEMAIL", "Key: " + (string)call.Element(ns + "key") + "\nEmail: " + (string)call.Element(ns + "email") + "\n");
                    break;
                default:
                    throw new InvalidOperationException("Unknown SOAP method " + call.Name.LocalName);
            }
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", result))).ToString();
        }

        string XmlRpc(string request)
        {
            string method;
            object[] args = XmlRpcSerializer.ParseCall(request, out method);
            switch (method)
            {
                case "transactional._mails.CreateTransactionalMail":
                    Hashtable headers = (Hashtable)args[0], body = (Hashtable)args[1], options = (Hashtable)args[3];
                    string id = Record("mail",
                        "From: " + Address(headers["from"]) + "\nTo: " + Address(headers["to"]) +
                        "\nSubject: " + headers["subject"] + "\nTag: " + options["tag"] +
                        "\n\n" + body["text"] + "\n\n--- HTML ---\n" + body["html"] + "\n");
                    XmlRpcStruct created = new XmlRpcStruct();
                    created["id"] = id;
                    return XmlRpcSerializer.Response(created);
                case "templates.get":
                    string file = Path.Combine(templates, args[1] + ".html");
                    if (!File.Exists(file))
                        return XmlRpcSerializer.Fault(404, "No template " + args[1]);
                    XmlRpcStruct template = new XmlRpcStruct();
                    template["template_id"] = args[1].ToString();
                    template["template_content_html"] = File.ReadAllText(file);
                    return XmlRpcSerializer.Response(template);
                default:
                    return XmlRpcSerializer.Fault(-32601, "Unknown method " + method);
            }
        }

        static string Address(object address)
        {
            Hashtable a = (Hashtable)address;
            return a["name"] + " <" + a["email"] + ">";
        }

        /// <summary>
        /// Writes one request to the outbox and returns the id that names its file.
        /// </summary>
        string Record(string kind, string text)
        {
            string id = Guid.NewGuid().ToString();
            File.WriteAllText(Path.Combine(outbox, kind + "-" + id + ".txt"), text);
            return id;
        }
    }
}
