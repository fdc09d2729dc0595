// Stand-in for the front host's plug-in API: only the types and members that the plug-ins call.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Kitchen;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api
{
    /// <summary>
    /// The class that the host creates to start a plug-in; disposing it stops the plug-in.
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// Set by the host before it creates a plug-in.
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public interface IOperationService
    {
        IEnumerable<IKitchenOrder> GetKitchenOrders();

        /// <summary>
        /// The handler gets each formatted document; a document it returns is printed instead, null
        /// keeps the formatted one.
        /// </summary>
        IDisposable RegisterAfterFormatDocumentHandler(Func<(Guid orderId, Document printDocument), Document> handler);

        /// <summary>
        /// The callback gets the button's current state when the button is pressed.
        /// </summary>
        (Guid buttonId, IDisposable subscription) AddButtonToPaymentScreen(string caption, bool isChecked, bool isEnabled,
            Action<(object, IOperationService operationService, object, (Guid buttonId, string caption, bool isChecked, string iconGeometry) button)> callback,
            string iconGeometry);

        /// <summary>
        /// A null leaves that field as it is.
        /// </summary>
        void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool? isChecked, bool? isEnabled, string iconGeometry);

        void AddWarningMessage(string message, string sender, TimeSpan displayTime);
    }
}
