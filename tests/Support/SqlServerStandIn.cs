// Test helper: starts the SQL Server stand-in (stubs/SqlServer, a TDS server backed by SQLite) on a free
// loopback port with a fresh data folder, and stops it on Dispose. Use as an xunit fixture or through Shared.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace Tests.Support
{
    public sealed class SqlServerStandIn : IDisposable
    {
        static readonly Lazy<SqlServerStandIn> shared = new Lazy<SqlServerStandIn>(() => new SqlServerStandIn());

        /// <summary>One stand-in for the whole test run, started on first use.</summary>
        public static SqlServerStandIn Shared => shared.Value;

        readonly Process process;
        public int Port { get; }
        /// <summary>The SQLServerName value: "127.0.0.1,port".</summary>
        public string Server => "127.0.0.1," + Port;
        public string DataFolder { get; }

        public SqlServerStandIn()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + Guid.NewGuid().ToString("N"));
            process = Process.Start(new ProcessStartInfo("dotnet", "\"" + FindDll() + "\" 0 \"" + DataFolder + "\" --exit-with-stdin")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            string line = process.StandardOutput.ReadLine(); // printed once the port accepts connections
            Match m = Regex.Match(line ?? "", @"127\.0\.0\.1:(\d+)");
            if (!m.Success) throw new InvalidOperationException("The SQL Server stand-in did not start: " + line);
            Port = int.Parse(m.Groups[1].Value);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Dispose();
        }

        static string FindDll()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string bin = Path.Combine(dir.FullName, "stubs", "SqlServer", "bin");
                foreach (string config in new[] { "Debug", "Release" })
                    if (File.Exists(Path.Combine(bin, config, "SqlServer.dll"))) return Path.Combine(bin, config, "SqlServer.dll");
            }
            throw new FileNotFoundException("stubs/SqlServer/bin/<configuration>/SqlServer.dll not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); }
                if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
            }
            catch (InvalidOperationException) { }
            catch (IOException) { }
        }
    }
}
