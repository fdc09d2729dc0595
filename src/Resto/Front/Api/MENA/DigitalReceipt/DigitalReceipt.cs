/*
 * Hooks the front-end's after-format print pipeline to turn a receipt into a digital one. When the
 * payment-screen eReceipt toggle is on and the formatted document carries a DigitalReceipt
 * section, the handler strips that section and sends the receipt markup to the e-invoice server
 * through ReceiptSender. It then shows a QR link through QrManager and replaces the printout with
 * an empty document. The toggle state lives in a field that the button callback sets and that is
 * reset to the configured default after each receipt that has the section. DigitalReceiptPlugin
 * creates one DigitalReceipt at load and disposes it on unload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reactive.Disposables;
using System.Text.RegularExpressions;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Data.Print;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Controls;
using System.Windows.Threading;
using Resto.Front.Api.MENA.DigitalReceipt.Properties;
using System.Xml.Linq;

namespace Resto.Front.Api.MENA.DigitalReceipt
{
    internal sealed class DigitalReceipt : IDisposable
    {
        /// <summary>
        /// Set once by the constructor; RestorePaymentButtonState needs it to address the same
        /// button.
        /// </summary>
        private Guid paymentScreenButtonId;
        /// <summary>
        /// Read by DocumentHandler to decide whether to act at all, flipped by button clicks and
        /// reset to the configured default by RestorePaymentButtonState.
        /// </summary>
        private bool paymentScreenButtonIsChecked = Settings.Default.QrButtonCheckedByDefault;
        private readonly CompositeDisposable subscriptions = new CompositeDisposable();
        private readonly ReceiptSender receiptSender = new ReceiptSender();
        private readonly QrManager qrManager = new QrManager();

        private readonly string sectionNameAttributeValue = "DigitalReceipt";
        private readonly string modalMessageSender = "DigitalReceipt";
        
        private readonly TimeSpan modalMessageTimeSpan = TimeSpan.FromSeconds(Settings.Default.AlertWindowDurationInSeconds);

        private readonly string qrCodeIcon = $"M-2,-2 H23 V23 H-2M-1,-1 H22 V22 H-1M0,0 H6 V6 H0 Z M15,0 H21 V6 H15 Z M0,15 H6 V21 H0 Z M9,3 H12 V6 H9 Z M6,6 H9 V9 H6 Z M12,6 H15 V9 H12 Z M3,9 H6 V12 H3 Z M15,9 H18 V15 H15 Z M12,15 H15 V18 H12 Z M18,15 H21 V18 H18 Z M9,18 H12 V21 H9 Z ";

        public DigitalReceipt()
        {
            // Both the handler and the button subscription go into the same CompositeDisposable,
            // so Dispose removes them together.
            subscriptions.Add(PluginContext.Operations.RegisterAfterFormatDocumentHandler(DocumentHandler));

            var (buttonId, buttonSubscription) = PluginContext.Operations.AddButtonToPaymentScreen(
                "eReceipt",
                Settings.Default.QrButtonCheckedByDefault,
                true,
                (x) => {
                    // Only the service, the clicked button id and its current checked state are
                    // used; the new state is the negation of the current one, and the field and
                    // the shown button are updated together so they stay in step.
                    var (_, operationService, _, (clickedButtonId, _, isChecked, _)) = x;
                    paymentScreenButtonIsChecked = !isChecked;
                    operationService.UpdatePaymentScreenButtonState(clickedButtonId, null, paymentScreenButtonIsChecked, null, null);
                },
                qrCodeIcon);
            paymentScreenButtonId = buttonId;
            subscriptions.Add(buttonSubscription);
        }

        private void RestorePaymentButtonState()
        {
            var settingsDefault = Settings.Default.QrButtonCheckedByDefault;
            paymentScreenButtonIsChecked = settingsDefault;
            PluginContext.Operations.UpdatePaymentScreenButtonState(paymentScreenButtonId, null, settingsDefault, null, null);
        }
        

        /// <summary>
        /// Returns null when the toggle is off, when there is no section and on every failure; only
        /// the full success path returns a replacement document.
        /// </summary>
        private Document DocumentHandler((Guid orderId, Document printDocument) arg)
        {
            if (!paymentScreenButtonIsChecked)
            {
                return null;
            }

            //ищем секцию с тегом DigitalReceipt
            var section = arg.printDocument.Markup.Elements()
                .FirstOrDefault(e => e.Name.LocalName == "section"
                    && e.Attribute("name") != null
                    && e.Attribute("name").Value == sectionNameAttributeValue
                    && e.Attribute("data") != null);
            
            // Only direct children of Markup are searched and the first matching section wins;
            // without one the receipt is left alone and the toggle keeps its state.
            if (section == null)
                return null;
            
            // Runs before parsing and sending, so the toggle falls back to its default even when a
            // later step fails.
            RestorePaymentButtonState();
            
            //парсим тег. в нем должен быть id заказа и номер заказа
            var data = section.Attribute("data").Value;
            var dataParts = data.Split('/');

            // Data is expected as "<order guid>/<order number>"; for example a GUID followed by
            // "/125" gives orderId the GUID text and orderNumber "125", and any further
            // slash-separated parts are ignored. Split always yields at least one element, so
            // reading dataParts[0] first is valid.
            if (!Guid.TryParse(dataParts[0], out var _)
                || dataParts.Count() < 2)
            {
                var message = "Cannot show QR-code: receipt template section data is incorrect\n" + data;
                PluginContext.Log.Error(message);
                PluginContext.Operations.AddWarningMessage(message, modalMessageSender, modalMessageTimeSpan);
                return null;
            }

            // Removing the section below changes arg.printDocument itself, so the tag is absent
            // from the string that is sent.
            var orderId = dataParts[0];
            var orderNumber = dataParts[1];

            //удаляем тег из чека
            section.Remove();



            //для запроса конвертируем чек в строку
            string stringReceipt = arg.printDocument.Markup.ToString();

            //и выполняем замену тега f2
            stringReceipt = System.Text.RegularExpressions.Regex.Replace(stringReceipt, "(<f2>)( {0,70})", (m) => m.Groups[1].Value + new String(' ', (int)Math.Round(m.Groups[2].Length * Settings.Default.F2SpaceMultiplier)));

            // Before sending, each <f2> tag's run of up to 70 following spaces is scaled by
            // F2SpaceMultiplier: 4 spaces × 2.5 become 10, and 5 × 2.5 = 12.5 become 12 because
            // decimal Math.Round rounds halves to even. GetResult blocks here until every retry is
            // done, and any exception, including the one thrown after the last attempt, lands in
            // this catch.
            try
            {
                receiptSender.SendReceiptAsync(orderId, orderNumber, stringReceipt).GetAwaiter().GetResult();
            }
            catch
            {
                var message = "Cannot show QR-code: sending order no." + orderNumber + " to cloud error";
                PluginContext.Log.Error(message);
                PluginContext.Operations.AddWarningMessage(message, modalMessageSender, modalMessageTimeSpan);

                return null;
            }

            //и показываем QR-код с линком
            var qrLink = Settings.Default.EInvoiceServerUrl + string.Format(Settings.Default.QrLinkRoute, orderId);
            // The link is EInvoiceServerUrl plus QrLinkRoute with {0} filled by orderId.
            // ShowQrCodeWindow returns as soon as it has started the window thread, so the handler
            // does not wait for the QR window to close.
            try
            {
                qrManager.ShowQrCodeWindow(qrLink);
            }
            catch (Exception exception)
            {
                var message = "Cannot show QR-code: cannot create a window for order " + orderNumber;
                PluginContext.Log.Error(message, exception);
                PluginContext.Operations.AddWarningMessage(message, modalMessageSender, modalMessageTimeSpan);

                return null;
            }

            //если получилось, возвращаем пустой чек
            return (Document)new XElement("nodoc");
        }


        /// <summary>
        /// Drops the print handler and button subscriptions, then stops a QR window thread that is
        /// still running.
        /// </summary>
        public void Dispose()
        {
            subscriptions.Dispose();
            qrManager.Dispose();
        }
    }

    /// <summary>
    ///     Плагин электронного чека
    /// </summary>
    [PluginLicenseModuleId(21093801)]
    public sealed class DigitalReceiptPlugin : IFrontPlugin
    {
        /// <summary>
        /// A stack so that Dispose releases items in reverse order of creation; only one item is
        /// pushed.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions = new Stack<IDisposable>();
        private readonly string pluginName = Assembly.GetExecutingAssembly().GetName().Name;

        public DigitalReceiptPlugin()
        {
            PluginContext.Log.Info($"Initializing {pluginName}");
            subscriptions.Push(new DigitalReceipt());
            PluginContext.Log.Info($"{pluginName} started");
        }

        public void Dispose()
        {
            // A RemotingException from one item is ignored so the remaining items are still
            // disposed and the stop message is still logged.
            while (subscriptions.Any())
            {
                var subscription = subscriptions.Pop();
                try
                {
                    subscription.Dispose();
                }
                catch (RemotingException)
                {
                }
            }
            PluginContext.Log.Info($"{pluginName} stopped");
        }
    }
}
