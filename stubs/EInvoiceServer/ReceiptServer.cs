// Stand-in for the e-invoice service that DigitalReceipt posts receipts to: it accepts a receipt
// posted to the receipt route and keeps it; anything else is not found.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading;

namespace EInvoiceServer
{
    public sealed class ReceiptServer : IDisposable
    {
        public const string ReceiptRoute = "/api/v1/receipt";

        private readonly HttpListener listener = new HttpListener();

        /// <summary>
        /// The headers and body of each accepted receipt, in order of arrival.
        /// </summary>
        public List<(NameValueCollection headers, string body)> Receipts { get; } = new List<(NameValueCollection, string)>();

        public ReceiptServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }

                var request = context.Request;
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                {
                    body = reader.ReadToEnd();
                }

                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == ReceiptRoute
                    && request.Headers["Order-Id"] != null && body.Length > 0)
                {
                    foreach (var name in request.Headers.AllKeys)
                    {
                        Console.WriteLine(name + ": " + request.Headers[name]);
                    }
                    Console.WriteLine(body);
                    lock (Receipts)
                    {
                        Receipts.Add((request.Headers, body));
                    }
                    context.Response.StatusCode = (int)HttpStatusCode.Accepted;
                }
                else
                {
                    context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
