/*
 * Posts a receipt's XML markup to the e-invoice server's DigitalReceiptRoute, making up to
 * MaxRetryCount attempts and counting only a 202 Accepted response as success. Terminal ids and
 * the URL are read from settings once per instance.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Resto.Front.Api;
using Resto.Front.Api.MENA.DigitalReceipt.Properties;
namespace Resto.Front.Api.MENA.DigitalReceipt
{
    public class ReceiptSender
    {
        private readonly HttpClient _httpClient = new HttpClient();
        private readonly string groupId = Settings.Default.TerminalGroupId;
        private readonly string terminalId = Settings.Default.TerminalId;
        private readonly string url = Settings.Default.EInvoiceServerUrl + Settings.Default.DigitalReceiptRoute;

        public async Task SendReceiptAsync(string orderId, string orderNumber, string receipt)
        {
            var attempts = 0;
            // One Request-Id is shared by every attempt for this receipt.
            var requestId = Guid.NewGuid().ToString();
            
            PluginContext.Log.Info("Sending order no." + orderNumber + " id=" + orderId);
            
            // Any other status or an exception moves straight to the next attempt with no delay;
            // with MaxRetryCount at 3 there are at most three posts, and a value of 0 or less
            // skips the loop and throws at once.
            while (attempts < Settings.Default.MaxRetryCount)
            {
                attempts++;
                PluginContext.Log.Info($"Attempt #{attempts}...");

                // A fresh message is built for each attempt because HttpClient does not accept the
                // same HttpRequestMessage twice.
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Headers.Add("Terminals-Group-Id", groupId);
                request.Headers.Add("Terminal-Id", terminalId);
                request.Headers.Add("Request-Id", requestId);
                request.Headers.Add("Order-Id", orderId);

                request.Content = new StringContent(receipt, Encoding.UTF8, "application/xml");

                try
                {
                    var response = await _httpClient.SendAsync(request);

                    if (response.StatusCode == HttpStatusCode.Accepted)
                    {
                        PluginContext.Log.Info($"Success! 202 Accepted");
                        return;
                    }

                    PluginContext.Log.Warn($"Server returned {response.StatusCode}, try again...");
                }
                catch (Exception ex)
                {
                    PluginContext.Log.Error("Request error: " + ex.Message + ", try again...");
                }
            }

            // Reached only when all attempts failed; DocumentHandler turns this into a warning.
            throw new InvalidOperationException();
        }
    }
}
