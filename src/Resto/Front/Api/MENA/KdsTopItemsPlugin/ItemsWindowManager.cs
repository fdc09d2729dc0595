/*
 * Keeps one items window running on its own STA thread with a dispatcher loop. The window is
 * created on the first call or after the previous thread has ended; any other call pushes the new
 * totals into the existing window.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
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
    public static class ItemsWindowManager
    {
        private static Thread _windowThread;
        private static ItemsWindow _window;
        /// <summary>
        /// Synchronized locks on the type, so overlapping timer callbacks cannot both see a dead
        /// thread and start two windows.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ShowOrUpdate(Dictionary<Dish, decimal> items)
        {
            if (_windowThread == null || !_windowThread.IsAlive)
            {
                _windowThread = new Thread(() =>
                {
                    _window = new ItemsWindow();
                    _window.UpdateData(items);
                    // Closing the window shuts down this thread's dispatcher, so Run returns and
                    // the thread ends; the next call then sees a dead thread and opens a fresh
                    // window.
                    _window.Closed += (s, e) => System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeShutdown();
                    _window.Show();
                    System.Windows.Threading.Dispatcher.Run();
                });
                _windowThread.SetApartmentState(ApartmentState.STA);
                _windowThread.IsBackground = true;
                _windowThread.Start();
            }
            else
            {
                _window?.UpdateData(items);
            }
        }
    }
}
