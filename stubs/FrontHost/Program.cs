// Stand-in for the front host program: loads one plug-in, drives it as the host would, and stops it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Resto.Front.Api;
using Resto.Front.Api.Data.Kitchen;
using Resto.Front.Api.Data.Print;
using Resto.Front.Api.MENA.DigitalReceipt;
using Resto.Front.Api.MENA.KdsTopItemsPlugin;

namespace FrontHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "kitchen" && args[0] != "receipt"))
            {
                Console.WriteLine("usage: FrontHost.exe kitchen ORDERS_FILE | receipt MARKUP_FILE");
                return 1;
            }

            var operations = new InMemoryOperationService();
            PluginContext.Log = new ConsoleLog();
            PluginContext.Operations = operations;

            if (args[0] == "kitchen")
            {
                // One item a line: product id, product name, amount, status.
                var order = new KitchenOrder();
                foreach (var fields in File.ReadAllLines(args[1]).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')))
                {
                    order.Items.Add(new KitchenOrderProductItem
                    {
                        Id = Guid.Parse(fields[0]),
                        Name = fields[1].Trim(),
                        Amount = decimal.Parse(fields[2], System.Globalization.CultureInfo.InvariantCulture),
                        ProcessingStatus = (KitchenOrderItemProcessingStatus)Enum.Parse(typeof(KitchenOrderItemProcessingStatus), fields[3].Trim())
                    });
                }
                operations.KitchenOrders.Add(order);

                using (var plugin = new KdsTopItemsPlugin())
                {
                    ReportWindows(plugin);
                    // The plug-in's first poll is due at once.
                    Thread.Sleep(1000);
                }
                return 0;
            }

            using (var plugin = new DigitalReceiptPlugin())
            {
                ReportWindows(plugin);
                operations.PressButton(operations.Buttons.Keys.Single());
                var formatted = (Document)XElement.Load(args[1]);
                var printed = operations.FormatDocument(Guid.NewGuid(), formatted);
                Console.WriteLine(printed == formatted ? "The formatted document is printed unchanged." : "Printed: " + printed.Markup);
            }
            return 0;
        }

        /// <summary>
        /// The plug-ins' windows are WPF. Where PresentationFramework is missing (Mono), their threads
        /// fail with a TypeLoadException that legacyUnhandledExceptionPolicy in App.config keeps from
        /// ending the host, and that Mono then reports nowhere; so the host says it here.
        /// </summary>
        private static void ReportWindows(IFrontPlugin plugin)
        {
            var wpf = plugin.GetType().Assembly.GetReferencedAssemblies().Single(a => a.Name == "PresentationFramework");
            try
            {
                Assembly.Load(wpf);
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine("[Error] The plug-in's windows cannot open: " + e.Message);
            }
        }
    }
}
