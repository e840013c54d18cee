// Stand-in for the outside payment gateways (LeShua, ShouQianBa, CloudQuickPay/plutuspay, WeChat micropay) as one
// process on 127.0.0.1. Usage: mono PayGateways.exe [prefix]   (default http://127.0.0.1:18081/)
using System;
using System.Threading;

namespace PayGateways
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : PayGatewayStandIn.DefaultPrefix;
            PayGatewayStandIn.Start(prefix);
            Console.WriteLine("payment gateway stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
