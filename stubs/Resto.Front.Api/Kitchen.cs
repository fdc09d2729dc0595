// Stand-in for the front host's plug-in API: only the types and members that the plug-ins call.
using System;
using System.Collections.Generic;

namespace Resto.Front.Api.Data.Kitchen
{
    public enum KitchenOrderItemProcessingStatus
    {
        Idle,
        Processing,
        Processed,
        Served
    }

    public interface IKitchenOrder
    {
        IEnumerable<IKitchenOrderItem> Items { get; }
    }

    public interface IKitchenOrderItem
    {
        KitchenOrderItemProcessingStatus ProcessingStatus { get; }
    }

    public interface IKitchenOrderProductItem : IKitchenOrderItem
    {
        IProduct Product { get; }
        decimal Amount { get; }
    }

    public interface IProduct
    {
        Guid Id { get; }
        string Name { get; }
    }
}
