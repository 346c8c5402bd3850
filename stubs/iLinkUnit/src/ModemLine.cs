// Stand-in for the phone line to an analog unit: the unit's end of a serial line (one side of a
// pseudo-terminal pair, e.g. made by socat) behaving as a modem. In command mode it echoes and
// answers AT commands (OK); ATD<number> connects (CONNECT 9600) when the number is the unit's (or
// no number was given), else NO CARRIER. Connected, the unit answers framed commands until it logs
// off (then NO CARRIER) or a modem command arrives, which means the call was dropped.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace iLinkUnit
{
    public class ModemLine
    {
        readonly UnitServer unit;
        readonly string path;
        public string Phone;
        FileStream line;
        Thread thread;

        public ModemLine(UnitServer unit, string path, string phone)
        {
            this.unit = unit;
            this.path = path;
            Phone = phone ?? "";
        }

        public void Start()
        {
            line = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            // A pseudo-terminal starts out cooked (echo, line editing) each time it is opened: make it raw
            byte[] termios = new byte[256];
            int fd = (int)line.SafeFileHandle.DangerousGetHandle();
            tcgetattr(fd, termios);
            cfmakeraw(termios);
            tcsetattr(fd, 0, termios);
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        // The read in progress ends when the other side of the pseudo-terminal pair goes away.
        public void Stop()
        {
            line.Dispose();
        }

        void Run()
        {
            try
            {
                string command = null;
                while (true)
                {
                    if (command == null) command = ReadCommand();
                    if (command == null) return;
                    string c = command.ToUpperInvariant();
                    command = null;
                    Write(c + "\r");
                    if (!c.StartsWith("ATD"))
                    {
                        Write("\r\nOK\r\n");
                        continue;
                    }
                    string number = new string(c.Substring(3).Where(char.IsDigit).ToArray());
                    if (Phone != "" && number != Phone)
                    {
                        Write("\r\nNO CARRIER\r\n");
                        continue;
                    }
                    Write("\r\nCONNECT 9600\r\n");
                    command = unit.Session(line);
                    if (command == null) Write("\r\nNO CARRIER\r\n");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ModemLine: " + ex.Message);
            }
        }

        // A command line up to CR; null when the line is gone.
        string ReadCommand()
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int b = line.ReadByte();
                if (b < 0) return null;
                if (b != 0x0D) { sb.Append((char)b); continue; }
                string c = sb.ToString().Trim();
                sb.Clear();
                if (c.StartsWith("AT", StringComparison.OrdinalIgnoreCase)) return c;
            }
        }

        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);

        void Write(string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            line.Write(b, 0, b.Length);
            line.Flush();
        }
    }
}
