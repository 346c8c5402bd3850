/*
 * Checks parts of the base library through their behavior: connection strings built from registry
 * values, unit types read from serial numbers, short file names handed out by FilenameHelp, a
 * combo box bound to a unit field, and the splash screen. The connection test writes real registry
 * values, so it saves them first and restores them in a finally block. It also joins the Registry
 * collection so it never runs alongside other classes that write the same key. The other classes
 * create everything they test locally, and their assertions depend on the order of their calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoFen;
using Microsoft.Win32;
using Xunit;

namespace Tests.Base
{
    // Tests that write the program's registry key (HKCU\Software\TALVONIA\TALVONIA Studio) share
    // this collection so they never run at the same time.
    [CollectionDefinition("Registry")]
    public class RegistryCollection { }

    /// <summary>
    /// In the Registry collection because it rewrites five values under the program's registry key.
    /// </summary>
    [Collection("Registry")]
    public class ConnectionStringTests
    {
        /// <summary>
        /// The values this test overwrites; each is captured before the test and put back after it.
        /// </summary>
        static readonly string[] Names = { "SQLServerName", "SQLDatabaseName", "Authentication", "SQLLogin", "SQLPassword" };

        [Fact]
        public void RegistryBuildsWindowsAndSqlLoginStrings()
        {
            RegistryKey key = new TALVONIAStudioRegistry().Key;
            // GetValue returns null for a name that does not exist, which the finally block uses
            // to tell an absent value from a present one.
            object[] saved = Names.Select(n => key.GetValue(n)).ToArray();
            try
            {
                key.SetValue("SQLServerName", "127.0.0.1,14330");
                key.SetValue("SQLDatabaseName", "TestDb");
                key.SetValue("SQLLogin", "sa");
                key.SetValue("SQLPassword", "pw");

                // Authentication 0 is expected to give a trusted connection with no login or
                // password; a database argument replaces only the Database part.
                key.SetValue("Authentication", 0);
                Assert.Equal("Server = tcp:127.0.0.1,14330; Database = TestDb; Trusted_Connection = True", TALVONIAStudioRegistry.MakeConnectionString());
                Assert.Equal("Server = tcp:127.0.0.1,14330; Database = Other; Trusted_Connection = True", TALVONIAStudioRegistry.MakeConnectionString("Other"));

                // With Authentication 1 the login and password are added and Trusted_Connection
                // turns False; a null argument falls back to the registry database, TestDb.
                key.SetValue("Authentication", 1);
                string sql = "Server = tcp:127.0.0.1,14330; Database = TestDb; User ID = sa; Password = pw; Trusted_Connection = False";
                Assert.Equal(sql, TALVONIAStudioRegistry.MakeConnectionString(null));
                // Settings has no file-based server, so it falls back to the registry string.
                Assert.Equal(sql, Settings.MakeSQLConnectionString());
            }
            finally
            {
                // A value that was absent before is deleted, with false so no error is raised if
                // it is already gone; any other value is written back.
                for (int i = 0; i < Names.Length; i++)
                {
                    if (saved[i] == null) key.DeleteValue(Names[i], false);
                    else key.SetValue(Names[i], saved[i]);
                }
            }
        }
    }

    public class LogclassTests
    {
        [Fact]
        public void StaticFoldersResolveUnderMono()
        {
            // RootDir and AppDIR are static fields: a throwing initializer would stop the program.
            // logclass.AppDIR may be repointed by other tests, Settings' private one is not.
            Assert.True(Path.IsPathRooted(logclass.RootDir));
            Assert.True(Path.IsPathRooted(logclass.AppDIR));
            // Settings' private AppDIR is read by reflection and must equal the base directory
            // without its trailing separator.
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar),
                typeof(Settings).GetField("AppDIR", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }

        [Fact]
        public void UnitTypesFollowSerialPrefix()
        {
            // Serials starting with 7 or 8 are expected to be analog, 5 large analog, T greeter,
            // and K plus seven more characters iLink; a K serial one character short, or an M
            // serial, is not iLink.
            Assert.True(logclass.IsUnitAnalog("70012345"));
            Assert.True(logclass.IsUnitAnalog("80012345"));
            Assert.False(logclass.IsUnitAnalog("K1234567"));
            Assert.True(logclass.IsUnitGreeter("T0012345"));
            Assert.True(logclass.IsUnitLargeAnalog("50012345"));
            Assert.True(logclass.IsUnitiLink("K1234567"));
            Assert.False(logclass.IsUnitiLink("K123456"));
            Assert.False(logclass.IsUnitiLink("M1234567"));
            // The prefix check accepts K1 and rejects T1.
            Assert.True(logclass.IsValidUnitPrefix("K1"));
            Assert.False(logclass.IsValidUnitPrefix("T1"));
            // Passing true with serial 80012345 is expected to give the "700an" name; a serial
            // matching no rule gives question marks.
            Assert.Equal("iLink", logclass.TypeString("K1234567", false));
            Assert.Equal("TELink 700an", logclass.TypeString("80012345", true));
            Assert.Equal("TELink 750a", logclass.TypeString("50012345", false));
            Assert.Equal("Tel-A-Greeter", logclass.TypeString("T0012345", false));
            Assert.Equal("??????", logclass.TypeString("X", false));
        }
    }

    public class FilenameHelpTests
    {
        [Fact]
        public void ShortFileIdsAreUniqueEightCharacterNames()
        {
            // One instance remembers every name it has handed out, so each result below depends on
            // the calls before it.
            FilenameHelp help = new FilenameHelp();
            // The first file takes the first eight characters of its name, uppercased and without
            // the space.
            Assert.Equal("HOLDMUSI", help.GetShortFileName("/music/Hold Music-2.wav"));
            // Asking again for a path already given a name is expected to return "FE" rather than
            // the name.
            Assert.Equal("FE", help.GetShortFileName("/music/Hold Music-2.wav"));
            // A different file whose name would clash gets the "~1" form instead.
            Assert.Equal("HOLDMU~1", help.GetShortFileName("/other/Hold Music-22.mp3"));
            // With the ~1 form taken too, the next clash is expected to end in four hex digits
            // after HOLD.
            string third = help.GetShortFileName("/x/HoldMusic3.wav");
            Assert.Matches("^HOLD[0-9A-F]{4}$", third);
            // A name shorter than eight characters is padded with zeros, so "ab" becomes AB000000.
            Assert.Equal("AB000000", help.GetShortFileName("/x/ab.mp3"));
            // Removing an ID frees it, so the next file with the same base gets it back.
            help.RemoveID("AB000000");
            Assert.Equal("AB000000", help.GetShortFileName("/y/ab.mp3"));

            // A library file whose path is unknown keeps its ID, and the files after it keep their names.
            TALVONIAStudioGlobal.TALVONIAStudioLibrary[] lib = new TALVONIAStudioGlobal.TALVONIAStudioLibrary[2];
            // The array elements are assigned in place without new, which works only because the
            // library type is a value type.
            lib[0].FileID = "NOPATH00";
            lib[0].FilePath = "----";
            lib[1].FileID = "B0000000";
            lib[1].FilePath = "/x/b.wav";
            help = new FilenameHelp(lib, null);
            help.RemoveID("NOPATH00");
            // After NOPATH00 is removed, b.wav, already listed in the library, is expected to
            // return "FE" just as the repeated path did above.
            Assert.Equal("FE", help.GetShortFileName("/x/b.wav"));
        }
    }

    public class ControlBaseTests
    {
        [Fact]
        public void ShortToStringComboCarriesPortNumber()
        {
            TALVONIAStudioGlobal.TALVONIAStudioUnit unit = new TALVONIAStudioGlobal.TALVONIAStudioUnit();
            // 3003 is one of the combo's items, so ValuesReset has an entry to show.
            unit.ConnectBackPort = 3003;
            using (TALVONIAControlBase control = new TALVONIAControlBase())
            {
                ComboBox combo = new ComboBox();
                combo.Items.AddRange(new object[] { "3001", "3003" });
                // Binds the combo to the unit's ConnectBackPort field; the ShorttoString handler
                // converts between that ushort field and the combo's text.
                control.CreateElement(combo, null, "ConnectBackPort");
                control.AddUIHandler(combo, TALVONIAControlBase.SpecialHandler.ShorttoString);

                control.ValuesReset(unit);
                Assert.Equal("3003", combo.Text);

                // Text that is not among the items is still parsed and stored in the unit when the
                // change handler is called directly.
                combo.Text = "4004";
                control.ValueChangedInternal(combo, EventArgs.Empty);
                Assert.Equal((ushort)4004, unit.ConnectBackPort);
            }
        }
    }

    public class SplashTests
    {
        [Fact]
        public void SplashShowsVersionAndContactAndOpensLicence()
        {
            // The expected strings come from the same assembly attributes passed to the splash, so
            // the test does not rely on their values.
            Assembly asm = typeof(SplashScreen.SplashScreen).Assembly;
            string copyright = asm.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            string version = asm.GetCustomAttribute<AssemblyFileVersionAttribute>().Version;
            string product = asm.GetCustomAttribute<AssemblyProductAttribute>().Product;
            using (SplashScreen.SplashScreen splash = new SplashScreen.SplashScreen(product, version,
                asm.GetCustomAttribute<AssemblyTitleAttribute>().Title, copyright, SplashScreen.LicenseTypes.TALVONIAStudio))
            {
                splash.Show();
                // Lets the shown form handle its pending messages before Visible and the label
                // text are read.
                Application.DoEvents();
                Assert.True(splash.Visible);
                string text = splash.Controls["VersionLabel"].Text;
                Assert.Contains("Version " + version, text);
                Assert.Contains(copyright.Substring(0, 23), text);

                // Clicking "License Agreement" opens the licence box modally; close it once shown.
                string licence = null;
                // The licence box is modal, so OnClick does not return until it closes; this Forms
                // timer ticks on the same UI message loop, finds the box by title, keeps its first
                // label's text and closes it.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Dealer License Agreement");
                    if (box == null) return;
                    timer.Stop();
                    licence = box.Controls.OfType<Label>().First().Text;
                    box.Close();
                };
                timer.Start();
                // OnClick is protected, so it is called through reflection on the control named
                // label2 to act as a click.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(splash.Controls["label2"], new object[] { EventArgs.Empty });
                // The text shown must equal the agreement text and must have no <agreetag> left in
                // it.
                Assert.Equal(SplashScreen.LicenseAgreements.GetLicAgree(SplashScreen.LicenseTypes.TALVONIAStudio), licence);
                Assert.DoesNotContain("<agreetag>", licence);
                splash.Close();
            }
        }
    }
}
