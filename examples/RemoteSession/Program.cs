// Example host of the remote-user command session: the part of the
// absent server program that listens on Settings.Port, takes a connection slot and runs
// NetConnect.DirectConnect's dispatcher on the accepted socket, against SQLAccess.
//   RemoteSession.exe [sqlserver [webadmin password]]
// sqlserver (e.g. 127.0.0.1,1433) points the program's registry settings at a SQL Server and sets the
// database up; webadmin/password creates that web administrator, who can then log on.
using System;
using System.Net;
using System.Net.Sockets;
using BrinoFen;
using NetConnect;
using SQLAccess;

namespace RemoteSession
{
    public static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length > 0)
            {
                Microsoft.Win32.RegistryKey key = new TALVONIAStudioRegistry().Key;
                key.SetValue("SQLServerName", args[0]);
                key.SetValue("SQLDatabaseName", logclass.Database);
                key.SetValue("Authentication", 1);
                key.SetValue("SQLLogin", "sa");
                key.SetValue("SQLPassword", "studio");
                if (!new TALVONIAStudioDatabase().CreateDatabase()) return 1;
            }
            if (args.Length > 2)
            {
                TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
                db.Connect();
                db.AdminUser(args[1], args[2], false, true);
                db.Disconnect();
            }
            // The settings file QeR34Y6i1 next to the program: port, connection limit, user library folder.
            Settings.GetSettings();
            logclass.userLibDIR = Settings.UserLibDIR;
            TcpListener listener = new TcpListener(IPAddress.Loopback, Settings.Port);
            listener.Start(Settings.MaxConnections);
            Console.WriteLine("Waiting for a remote user on 127.0.0.1:" + Settings.Port);
            Socket client = listener.AcceptSocket();
            listener.Stop();
            Session(client);
            return 0;
        }

        /// <summary>
        /// One remote user: the first line is user|password, checked against the web users
        /// (iLinkUsers) and answered ACK or NAK; then each line is one command for ProcessCommand
        /// until LOGOFF or the user hangs up.
        /// </summary>
        public static void Session(Socket client)
        {
            int cnum = SystemInfo.GetDetailSlot(false);
            SystemInfo.details[cnum].active = 1;
            SystemInfo.InboundConnections++;
            DirectConnect dc = new DirectConnect(client);
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            try
            {
                bool open = LogOnUser(dc, db, cnum);
                while (open && !SystemInfo.Shutdown)
                {
                    if (!dc.KeepOpen())
                    {
                        SystemInfo.details[cnum].STATE = dc.StatusMessage;
                        open = dc.IsTCPConnected();
                        continue;
                    }
                    db.Connect();
                    open = dc.ProcessCommand(ref db, cnum);
                }
            }
            finally
            {
                db.Disconnect();
                dc.ClientClose();
                SystemInfo.details[cnum].active = 0;
                SystemInfo.InboundConnections--;
            }
        }

        static bool LogOnUser(DirectConnect dc, TALVONIAStudioDatabase db, int cnum)
        {
            while (!dc.KeepOpen())
            {
                if (!dc.IsTCPConnected()) return false;
            }
            string[] f = dc.RxBuffer.Split('|', '\r', '\n');
            db.Connect();
            dc.Global.RemoteApp.Permissions = f.Length > 1 ? db.ValidateUser(f[0], f[1]) : -1;
            dc.TxBuffer = dc.Global.RemoteApp.Permissions < 0 ? "NAK" : "ACK";
            dc.SendCommand(true, false, 0, 0, 5, null, 0, 0);
            if (dc.Global.RemoteApp.Permissions < 0) return false;
            dc.Global.RemoteApp.User = f[0];
            dc.Global.RemoteApp.Password = f[1];
            SystemInfo.details[cnum].SN = f[0];
            SystemInfo.details[cnum].STATE = "User " + f[0] + " is Idle...";
            return true;
        }
    }
}
