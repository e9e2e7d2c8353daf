// Stand-in for the links server that QCEditConfig asks (QCGetLinks.aspx), for tries and tests on
// this machine. It listens on 127.0.0.1 only and hands out the links of links.xml.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace LinksServer
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Start(int.Parse(args[0]), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "links.xml"));
            Console.WriteLine("Links server on http://127.0.0.1:" + args[0] + "/app/QCGetLinks.aspx until stopped.");
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(int port, string dataFile)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try { Answer(listener.GetContext(), dataFile); }
                    catch (Exception) { }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        // Answers with the items of the appcode asked for. A wrong Pin, like an unknown appcode,
        // gets an empty list. Links go out with bare "&", as the client expects.
        static void Answer(HttpListenerContext context, string dataFile)
        {
            if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != "/app/QCGetLinks.aspx")
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(dataFile);
            StringBuilder sb = new StringBuilder("<CompanyLinks>");
            if (context.Request.QueryString["Pin"] == HashCode(doc.DocumentElement.GetAttribute("AdminPin")).ToString())
            {
                foreach (XmlElement company in doc.DocumentElement.SelectNodes("Company"))
                {
                    if (company.GetAttribute("AppCode") != context.Request.QueryString["appcode"])
                        continue;
                    foreach (XmlElement item in company.SelectNodes("Item"))
                        sb.Append("<Item Type=\"" + item.GetAttribute("Type") + "\" Key=\"" + item.GetAttribute("Key") + "\" Link=\"" + item.GetAttribute("Link") + "\" />");
                }
            }
            sb.Append("</CompanyLinks>");
            byte[] body = Encoding.UTF8.GetBytes(sb.ToString());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // The client's rolling hash: hash * 31 + chr, wrapping on int overflow.
        static int HashCode(string strIn)
        {
            int hash = 0;
            foreach (char chr in strIn)
                hash = (hash << 5) - hash + chr;
            return hash;
        }
    }
}
