/*
 * Polls the kitchen orders on a thread-pool timer and sums, per dish, the amounts of product items
 * that are neither processed nor served. Each result is handed to the window manager. Disposing
 * stops the timer.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Resto.Front.Api.Attributes;
namespace Resto.Front.Api.MENA.KdsTopItemsPlugin
{
    internal sealed class KitchenChanges : IDisposable
    {
        private readonly Timer timer;
        private readonly CompositeDisposable subscriptions = new CompositeDisposable();

        /// <summary>
        /// A due time of zero fires the first callback at once on a pool thread; the period is the
        /// RefreshRateInSeconds setting, 2 by default.
        /// </summary>
        public KitchenChanges()
        {
            // Start a timer to check the kitchen state every X seconds
            timer = new Timer(
                TopItemsTimerCallback, 
                null, 
                TimeSpan.FromSeconds(0),
                TimeSpan.FromSeconds(Properties.Settings.Default.RefreshRateInSeconds));
        }

        private void TopItemsTimerCallback(object state)
        {
            // Items are filtered by status before OfType drops non-product items, and because Dish
            // equality uses only Id, lines of one product merge: two unfinished lines with amounts
            // 1 and 2.5 become a single entry of 3.5.
            var aggregatedDictionary = PluginContext.Operations.GetKitchenOrders()
                .SelectMany(order => order.Items)
                .Where(item => item.ProcessingStatus != Resto.Front.Api.Data.Kitchen.KitchenOrderItemProcessingStatus.Processed &&
                               item.ProcessingStatus != Resto.Front.Api.Data.Kitchen.KitchenOrderItemProcessingStatus.Served)
                .OfType<Resto.Front.Api.Data.Kitchen.IKitchenOrderProductItem>()
                .GroupBy(item => new Dish(item.Product.Id, item.Product.Name))
                .ToDictionary(g => g.Key, g => g.Sum(item => item.Amount));

            // This runs on every tick, even when the dictionary is empty, so the window still
            // opens or is cleared to an empty list.
            ItemsWindowManager.ShowOrUpdate(aggregatedDictionary);
        }

        private void PrintTopItemsToLog(Dictionary<Dish, decimal> itemsDictionary)
        {
            var resultString =
                "-------" + "\n" +
                string.Join("\n", itemsDictionary
                    .OrderByDescending(kv => kv.Value)
                    .Select(kv => $"{kv.Key.Name}: {kv.Value}")) +
                "\n" +
                "-------";

            PluginContext.Log.Info(resultString);
        }

        public void Dispose()
        {
            subscriptions.Dispose();
            timer.Dispose();
        }
    }
}
