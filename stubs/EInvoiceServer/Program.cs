// Stand-in for the e-invoice service: serves until the process is stopped.
using System;
using System.Threading;

namespace EInvoiceServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            using (new ReceiptServer(prefix))
            {
                Console.WriteLine("Listening on " + prefix);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
