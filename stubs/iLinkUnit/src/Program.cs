// Stand-in for an iLink unit (the device). Start: mono iLinkUnit.exe <port> <serial> [password] [firmware]
using System;

namespace iLinkUnit
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: iLinkUnit <port> <serial> [password] [firmware]");
                return;
            }
            UnitServer unit = new UnitServer(Convert.ToInt32(args[0]), args[1],
                args.Length > 2 ? args[2] : "TLKDIG", args.Length > 3 ? args[3] : "7.32");
            unit.Start();
            Console.WriteLine("iLink unit " + args[1] + " listening on 127.0.0.1:" + unit.Port);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
