/*
 * Starts the application. It counts running processes with the same product name on this host and
 * reads a "SingleManagement" registry value to decide whether another copy may open. It then shows
 * a splash dialog unless the private-label constant is nonzero, and runs the main form. It also
 * defines an event-args type that carries a serial string together with an optional socket and an
 * optional serial-port connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

using BrinoFen;

using WorldClock;
using SplashScreen;

namespace syneNex {
  /// <summary>
  /// Event data holding a serial string and the connection for it: a network socket, a serial modem
  /// port, or both. A connection passed as null stays null.
  /// </summary>
  public class RouteToEventArgs:EventArgs {
    private readonly String serial;
    private readonly Socket client;
    private readonly SerialPort modemClient;

    public RouteToEventArgs(String _serial,Socket _client,SerialPort _modemClient) {
      serial=_serial;
      if(_client!=null) client=_client;
      if(_modemClient!=null) modemClient=_modemClient;
    }

    public String Serial {
      get { return serial;}
    }

    public Socket Client {
      get { return client;}
    }

    public SerialPort ModemClient {
      get { return modemClient;}
    }
  }

  static class Program {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() {
      // Single-instance mode is off by default and is turned on only by the registry check below.
      Boolean runMultiple=false;
      TALVONIAStudioRegistry regKey=new TALVONIAStudioRegistry();
      Assembly asm=Assembly.GetExecutingAssembly();
      AssemblyProductAttribute asmProduct=asm.GetCustomAttributes(typeof(AssemblyProductAttribute),false)[0] as AssemblyProductAttribute;
      int Count=0;

      runMultiple=true;

      // The running copy counts itself, so a Count of 1 means no other copy is running.
      // GetProcessesByName skips a process that exits during the count instead of throwing.
      Count=Process.GetProcessesByName(asmProduct.Product,Dns.GetHostName()).Length;
      try {
        // A stored 1 forbids a second copy, and any other integer leaves runMultiple true. If the
        // value is missing, GetValue returns null, the unboxing cast throws, and the catch below
        // runs.
        if((Int32)regKey.Key.GetValue("SingleManagement")==1) {
          runMultiple=false;
        }
      }
      catch(Exception exception) {
        Console.Write(exception.Message);
        runMultiple=false;
        // Writing 1 creates the missing value, so later launches read single-instance mode instead
        // of failing again.
        regKey.Key.SetValue("SingleManagement",1);
      }
      // If no current time zone is available, Main returns without showing anything.
      if(TimeZoneInformation.CurrentTimeZone!=null) {
        // For example, Count 2 with runMultiple false shows the "already running" message, while
        // Count 2 with runMultiple true still starts.
        if((Count>1)==false||runMultiple) {
          Application.EnableVisualStyles();
          if(constants.privateLabel==0) {
            AssemblyFileVersionAttribute asmVersion=asm.GetCustomAttributes(typeof(AssemblyFileVersionAttribute),false)[0] as AssemblyFileVersionAttribute;
            AssemblyTitleAttribute asmTitle=asm.GetCustomAttributes(typeof(AssemblyTitleAttribute),false)[0] as AssemblyTitleAttribute;
            AssemblyCopyrightAttribute asmCopyRight=asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute),false)[0] as AssemblyCopyrightAttribute;
            SplashScreen.SplashScreen SplashForm=new SplashScreen.SplashScreen(asmProduct.Product,asmVersion.Version,asmTitle.Title,asmCopyRight.Copyright,0) {
              FormBorderStyle=FormBorderStyle.FixedSingle
            };
            SplashForm.SplashTimer.Enabled=true;
            // ShowDialog blocks Main until the splash form closes, so the main form starts only
            // after it.
            SplashForm.ShowDialog();
          }
          try {
            // Run returns when MainForm closes. An exception that escapes it is shown in a message
            // box instead of ending the process unhandled.
            Application.Run(new MainForm());
            Application.Exit();
            Application.ExitThread();
          }
          catch(Exception e) {
            MessageBox.Show(e.ToString(),"Global Exception");
          }
        }
        else MessageBox.Show(asmProduct.Product+" is already running on your system.",asmProduct.Product,MessageBoxButtons.OK,MessageBoxIcon.Information);
      }
    }
  }
}
