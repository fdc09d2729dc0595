/*
 * Drives DigitalReceiptPlugin through the in-memory host. Each test points the plug-in's settings
 * at a ReceiptServer on a free loopback port and may press its payment-screen button. It then
 * formats a receipt holding a DigitalReceipt section and checks three things: what is printed,
 * what the server kept, and which warnings reached the captured console. A sent receipt prints as
 * a nodoc root; otherwise the very Document passed in comes back.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using EInvoiceServer;
using Resto.Front.Api.Data.Print;
using Resto.Front.Api.MENA.DigitalReceipt;
using Resto.Front.Api.MENA.DigitalReceipt.Properties;
using Xunit;

namespace Tests
{
    public class DigitalReceiptTests : IDisposable
    {
        /// <summary>
        /// This is static, so every test in the class shares one order id. Section data is this id,
        /// a slash and an order number such as 57.
        /// </summary>
        private static readonly string OrderId = Guid.NewGuid().ToString();
        private readonly TestHost host = new TestHost();
        /// <summary>
        /// FreePort releases the port before it returns, so ReceiptServer can bind it. When a test
        /// does not listen, nothing binds it and every post fails to connect.
        /// </summary>
        private readonly int port = TestHost.FreePort();
        private ReceiptServer server;

        /// <summary>
        /// The section element carries the data the plug-in parses. The f2 line has four leading
        /// spaces; the first test expects the sent body to hold it with ten.
        /// </summary>
        private static Document Receipt(string data) => (Document)XElement.Parse(
            "<doc><section name=\"DigitalReceipt\" data=\"" + data + "\" /><f2>    Total</f2></doc>");

        private Document Format(Document formatted) => host.Operations.FormatDocument(Guid.NewGuid(), formatted);

        /// <summary>
        /// Same, not Equal: an unchanged print is the instance passed in. FormatDocument returns
        /// that instance when the handler gives null.
        /// </summary>
        private void AssertPrintedUnchanged(string data)
        {
            var formatted = Receipt(data);
            Assert.Same(formatted, Format(formatted));
        }

        /// <summary>
        /// The plug-in as the host creates it, posting to this test's port, with its button pressed.
        /// </summary>
        private DigitalReceiptPlugin StartPlugin(bool listen = true, bool press = true, bool checkedByDefault = false)
        {
            if (listen)
            {
                server = new ReceiptServer("http://127.0.0.1:" + port + "/");
            }
            // Settings.Default is shared by every test, so both values are written on each start
            // rather than left over from an earlier test. They must be set before the plug-in is
            // constructed.
            Settings.Default["EInvoiceServerUrl"] = "http://127.0.0.1:" + port;
            Settings.Default["QrButtonCheckedByDefault"] = checkedByDefault;
            var plugin = new DigitalReceiptPlugin();
            if (press)
            {
                // Single holds only while the plug-in adds exactly one button. Pressing runs the
                // plug-in's callback with the button's current state.
                host.Operations.PressButton(host.Operations.Buttons.Keys.Single());
            }
            return plugin;
        }

        [Fact]
        public void Pressed_button_sends_the_receipt_once_and_prints_nodoc()
        {
            using (StartPlugin())
            {
                var printed = Format(Receipt(OrderId + "/57"));

                Assert.Equal("nodoc", printed.Markup.Name.LocalName);
                // Assert.Single fails if the receipt was posted twice. The server keeps only POSTs
                // to its route that carry an Order-Id header and a non-empty body.
                var (headers, body) = Assert.Single(server.Receipts);
                Assert.Equal(OrderId, headers["Order-Id"]);
                Assert.DoesNotContain("section", body);
                Assert.Contains("<f2>" + new string(' ', 10) + "Total</f2>", body);

                // The button is back to its default, so the next receipt is printed unchanged.
                Assert.False(host.Operations.Buttons.Values.Single().IsChecked);
                AssertPrintedUnchanged(OrderId + "/58");
                // The second receipt, order 58, must not add a post, so the count stays at one.
                Assert.Single(server.Receipts);
            }
        }

        [Fact]
        public void Unpressed_button_sends_nothing()
        {
            using (StartPlugin(press: false))
            {
                AssertPrintedUnchanged(OrderId + "/57");
                // The server runs, so an empty list means the plug-in never posted, not that the
                // post failed.
                Assert.Empty(server.Receipts);
            }
        }

        [Fact]
        public void Button_checked_by_default_sends_the_receipt_unpressed()
        {
            using (StartPlugin(press: false, checkedByDefault: true))
            {
                Assert.Equal("nodoc", Format(Receipt(OrderId + "/57")).Markup.Name.LocalName);
                Assert.Single(server.Receipts);
            }
        }

        /// <summary>
        /// Neither value has the id/number form the other tests use: one has x before the slash,
        /// the other has no slash.
        /// </summary>
        [Theory]
        [InlineData("x/57")]
        [InlineData("only-one-part")]
        public void Bad_section_data_warns_and_sends_nothing(string data)
        {
            using (StartPlugin())
            {
                AssertPrintedUnchanged(data);
                Assert.Contains("[Warning from DigitalReceipt] Cannot show QR-code: receipt template section data is incorrect", host.Output);
                Assert.Empty(server.Receipts);
            }
        }

        [Fact]
        public void Unreachable_server_is_tried_MaxRetryCount_times_then_warns()
        {
            using (StartPlugin(listen: false))
            {
                AssertPrintedUnchanged(OrderId + "/57");
                // With MaxRetryCount attempts logged from #1, the last one logged is
                // #MaxRetryCount and the next number must never appear.
                Assert.Contains("Attempt #" + Settings.Default.MaxRetryCount + "...", host.Output);
                Assert.DoesNotContain("Attempt #" + (Settings.Default.MaxRetryCount + 1), host.Output);
                Assert.Contains("[Warning from DigitalReceipt] Cannot show QR-code: sending order no.57 to cloud error", host.Output);
            }
        }

        /// <summary>
        /// server stays null when a test starts without a listener. Disposing host puts the real
        /// console back.
        /// </summary>
        public void Dispose()
        {
            server?.Dispose();
            host.Dispose();
        }
    }
}
