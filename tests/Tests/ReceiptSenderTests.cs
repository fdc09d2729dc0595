/*
 * Points ReceiptSender at a loopback listener that answers every request with 200 and records each
 * Request-Id header. It then checks two things: the send fails with InvalidOperationException
 * after exactly MaxRetryCount attempts, and all of them carry one Request-Id.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Resto.Front.Api.MENA.DigitalReceipt;
using Resto.Front.Api.MENA.DigitalReceipt.Properties;
using Xunit;

namespace Tests
{
    public class ReceiptSenderTests
    {
        [Fact]
        public void Only_202_counts_and_all_attempts_share_one_request_id()
        {
            var port = TestHost.FreePort();
            var requestIds = new List<string>();
            using (new TestHost())
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() =>
                {
                    while (true)
                    {
                        HttpListenerContext context;
                        try
                        {
                            // Disposing the listener at the end of the using block makes
                            // GetContext throw while IsListening is false. The filter catches that
                            // case, and the thread returns.
                            context = listener.GetContext();
                        }
                        catch (Exception) when (!listener.IsListening)
                        {
                            return;
                        }
                        requestIds.Add(context.Request.Headers["Request-Id"]);
                        // 200 is a success status but not 202 Accepted, so each attempt counts as
                        // failed and the sender tries again.
                        context.Response.StatusCode = 200;
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
                Settings.Default["EInvoiceServerUrl"] = "http://127.0.0.1:" + port;

                // GetAwaiter().GetResult() rethrows the task's own exception rather than an
                // AggregateException, so Assert.Throws sees InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() =>
                    new ReceiptSender().SendReceiptAsync("id", "57", "<doc />").GetAwaiter().GetResult());
            }

            // The list is read only after the send has thrown and the listener is closed, so no
            // more requests can arrive.
            Assert.Equal(Settings.Default.MaxRetryCount, requestIds.Count);
            Assert.Single(new HashSet<string>(requestIds));
        }
    }
}
