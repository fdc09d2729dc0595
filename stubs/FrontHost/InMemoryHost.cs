// Stand-in for the front host program: an in-memory operation service and a console log.
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Resto.Front.Api;
using Resto.Front.Api.Data.Kitchen;
using Resto.Front.Api.Data.Print;

namespace FrontHost
{
    public sealed class ConsoleLog : ILog
    {
        public void Info(string message) => Console.WriteLine("[Info] " + message);
        public void Warn(string message) => Console.WriteLine("[Warn] " + message);
        public void Error(string message) => Console.WriteLine("[Error] " + message);
        public void Error(string message, Exception exception) => Console.WriteLine("[Error] " + message + ": " + exception);
    }

    public sealed class PaymentScreenButton
    {
        public string Caption;
        public bool IsChecked;
        public bool IsEnabled;
        public string IconGeometry;
        public Action<(object, IOperationService, object, (Guid, string, bool, string))> Callback;
    }

    public sealed class KitchenOrder : IKitchenOrder
    {
        public List<IKitchenOrderItem> Items { get; } = new List<IKitchenOrderItem>();
        IEnumerable<IKitchenOrderItem> IKitchenOrder.Items => Items;
    }

    public sealed class KitchenOrderProductItem : IKitchenOrderProductItem, IProduct
    {
        public KitchenOrderItemProcessingStatus ProcessingStatus { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public decimal Amount { get; set; }
        public IProduct Product => this;
    }

    public sealed class InMemoryOperationService : IOperationService
    {
        private readonly List<Func<(Guid, Document), Document>> documentHandlers = new List<Func<(Guid, Document), Document>>();

        public List<IKitchenOrder> KitchenOrders { get; } = new List<IKitchenOrder>();
        public Dictionary<Guid, PaymentScreenButton> Buttons { get; } = new Dictionary<Guid, PaymentScreenButton>();

        public IEnumerable<IKitchenOrder> GetKitchenOrders() => KitchenOrders;

        public IDisposable RegisterAfterFormatDocumentHandler(Func<(Guid orderId, Document printDocument), Document> handler)
        {
            documentHandlers.Add(handler);
            return Disposable.Create(() => documentHandlers.Remove(handler));
        }

        /// <summary>
        /// Passes the formatted document to each handler and returns the one to print.
        /// </summary>
        public Document FormatDocument(Guid orderId, Document formatted)
        {
            var printed = formatted;
            foreach (var handler in documentHandlers.ToArray())
            {
                printed = handler((orderId, formatted)) ?? printed;
            }
            return printed;
        }

        public (Guid buttonId, IDisposable subscription) AddButtonToPaymentScreen(string caption, bool isChecked, bool isEnabled,
            Action<(object, IOperationService operationService, object, (Guid buttonId, string caption, bool isChecked, string iconGeometry) button)> callback,
            string iconGeometry)
        {
            var id = Guid.NewGuid();
            Buttons[id] = new PaymentScreenButton { Caption = caption, IsChecked = isChecked, IsEnabled = isEnabled, IconGeometry = iconGeometry, Callback = callback };
            return (id, Disposable.Create(() => Buttons.Remove(id)));
        }

        public void PressButton(Guid buttonId)
        {
            var button = Buttons[buttonId];
            button.Callback((null, this, null, (buttonId, button.Caption, button.IsChecked, button.IconGeometry)));
        }

        public void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool? isChecked, bool? isEnabled, string iconGeometry)
        {
            var button = Buttons[buttonId];
            button.Caption = caption ?? button.Caption;
            button.IsChecked = isChecked ?? button.IsChecked;
            button.IsEnabled = isEnabled ?? button.IsEnabled;
            button.IconGeometry = iconGeometry ?? button.IconGeometry;
        }

        public void AddWarningMessage(string message, string sender, TimeSpan displayTime)
        {
            Console.WriteLine("[Warning from " + sender + "] " + message);
        }
    }
}
