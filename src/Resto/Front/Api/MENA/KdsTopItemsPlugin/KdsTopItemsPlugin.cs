/*
 * Serves as the plugin entry point. The constructor starts a KitchenChanges poller and pushes it
 * onto a stack. Dispose pops and releases each pushed resource, so they are released in reverse
 * order of creation, and start and stop are logged.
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
using System.Windows;
using System.Windows.Controls;
using Resto.Front.Api.Attributes;
namespace Resto.Front.Api.MENA.KdsTopItemsPlugin
{
    [PluginLicenseModuleId(21094001)]
    public sealed class KdsTopItemsPlugin : IFrontPlugin
    {
        private readonly Stack<IDisposable> subscriptions = new Stack<IDisposable>();
        private readonly string pluginName;

        public KdsTopItemsPlugin()
        {
            pluginName = GetType().Assembly.GetName().Name;
            PluginContext.Log.Info($"Initializing {pluginName}");

            subscriptions.Push(new KitchenChanges());

            PluginContext.Log.Info($"{pluginName} started");
        }

        public void Dispose()
        {
            while (subscriptions.Any())
            {
                var s = subscriptions.Pop();
                // A RemotingException from one resource is swallowed so the loop goes on to
                // dispose the rest; other exceptions propagate and end the loop.
                try
                {
                    s.Dispose();
                }
                catch (RemotingException)
                {
                }
            }
            PluginContext.Log.Info($"{pluginName} stopped");
        }
    }
}
