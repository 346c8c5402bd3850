using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;
using Microsoft.Win32;
using SQLAccess;
using Tests.Support;
using Xunit;

namespace Tests.syneNex
{
    /// <summary>
    /// Drives syneNex.MainForm as Program.Main runs it (new MainForm, run as the application window)
    /// on its own STA thread, against the shared SQL stand-in; used by the main-window and dialog tests.
    /// </summary>
    public static class MainFormDriver
    {
        /// <summary>Points the registry at the stand-in as the settings dialog leaves it and creates the database.</summary>
        public static void UseDatabase()
        {
            RegistryKey key = new TALVONIAStudioRegistry().Key;
            Tests.SQLAccess.DatabaseFixture.Point(key, SqlServerStandIn.Shared.Server);
            key.SetValue("Factory", 0);
            Assert.True(new TALVONIAStudioDatabase().CreateDatabase());
        }

        /// <summary>Writes a customer record the way NewCustomer's manual path does.</summary>
        public static void AddCustomer(string serial, string customer, string group = "")
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = serial;
            g.Unit.Firmware = "7.01";
            g.Customer.Customer = customer;
            g.Customer.GroupName = group;
            new TALVONIAStudioDatabase().WriteDatabase(serial, g, -1, 1, 0, true);
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static TALVONIAStudioGlobal Shown(Form f)
        {
            return Get<TALVONIAStudioGlobal>(f, "Global");
        }

        /// <summary>Lets the GUI timer and the message loop run for a while.</summary>
        public static void Pump(int ms = 600)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Acts on the next modal window (message box or dialog) that the action accepts.</summary>
        public static void WhenModal(Func<Form, bool> act)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (modal != null && act(modal)) t.Dispose();
            };
            t.Start();
        }

        /// <summary>Presses the button of that result on a message box or dialog.</summary>
        public static void Press(Form modal, DialogResult result)
        {
            modal.Controls.OfType<Button>().Concat(modal.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()))
                .First(b => b.DialogResult == result || b.Text.Replace("&", "") == result.ToString()).PerformClick();
        }

        public static void ClickIn(Form d, string button)
        {
            ((Button)d.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>Clicks the main window's menu or toolbar item of that field name.</summary>
        public static void Click(Form f, string item)
        {
            ((ToolStripItem)f.GetType().GetField(item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick();
            Pump();
        }

        /// <summary>Opens the main window, runs the body once it is shown, closes it and rethrows a failure.</summary>
        public static void OnMainForm(Action<Form> body)
        {
            Exception failure = null;
            bool ran = false;
            Thread ui = new Thread(() =>
            {
                Form main = (Form)Activator.CreateInstance(Type.GetType("syneNex.MainForm, syneNex"));
                main.Shown += (s, e) =>
                {
                    try { Pump(); body(main); ran = true; }
                    catch (Exception ex) { failure = ex; }
                    main.Close();
                };
                Application.Run(main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (failure != null) throw new Exception(failure.Message, failure);
            Assert.True(ran);
        }
    }
}
