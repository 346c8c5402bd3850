// Stand-in for a unit (the device).
//   iLink over TCP:        mono iLinkUnit.exe <port> <serial> [password] [firmware] [extended firmware]
//   analog behind a modem: mono iLinkUnit.exe <serial line> <serial> [password] [firmware] [phone number]
//   (the serial line is the unit's side of a pseudo-terminal pair, e.g. /tmp/ttyB from
//    socat -d -d pty,raw,echo=0,link=/tmp/ttyA pty,raw,echo=0,link=/tmp/ttyB)
using System;

namespace iLinkUnit
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: iLinkUnit <port> <serial> [password] [firmware] [extended firmware]");
                Console.WriteLine("       iLinkUnit <serial line> <serial> [password] [firmware] [phone number]");
                return;
            }
            int port;
            bool tcp = int.TryParse(args[0], out port);
            UnitServer unit = new UnitServer(tcp ? port : 0, args[1],
                args.Length > 2 ? args[2] : "TLKDIG", args.Length > 3 ? args[3] : "7.32", tcp && args.Length > 4 ? args[4] : "----");
            if (tcp)
            {
                unit.Start();
                Console.WriteLine("iLink unit " + args[1] + " listening on 127.0.0.1:" + unit.Port);
            }
            else
            {
                new ModemLine(unit, args[0], args.Length > 4 ? args[4] : "").Start();
                Console.WriteLine("Unit " + args[1] + " answering on " + args[0]);
            }
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
