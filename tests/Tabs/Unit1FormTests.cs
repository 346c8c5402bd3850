using System.Windows.Forms;
using BrinoFen;
using Xunit;
using U1 = Unit1FormControl.Unit1FormControl;

namespace Tests.Tabs
{
    public class Unit1FormTests
    {
        static TALVONIAStudioGlobal Record()
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = "K1234";
            g.Unit.Firmware = "07.30";
            g.Unit.FirmwareEX = "P-7-30-A1";
            g.Unit.IPAddress = "127.0.0.1";
            g.Unit.MACAddress = "00:11:22:33:44:55";
            g.Unit.Password = "ILINK1";
            return g;
        }

        [Fact]
        public void Reset_shows_the_unit_and_an_edit_reaches_the_global()
        {
            TALVONIAStudioGlobal g = Record();
            U1 tab = new U1();
            tab.Reset(g, false, 1);
            var changes = TabTestHelp.Changes(tab);
            TextBox password = TabTestHelp.Find<TextBox>(tab, "PasswordText");
            Assert.Equal("ILINK1", password.Text);
            // Found as Control because the IP field is not a TextBox.
            Assert.Equal("127.0.0.1", TabTestHelp.Find<Control>(tab, "UnitIPAddressText").Text);
            Assert.Empty(changes);

            password.Text = "NEWPW1";
            Assert.Equal("NEWPW1", g.Unit.Password);
            Assert.Contains("Password", changes);
            // Here an edit sets the password flag at once, whereas Unit4Form sets it only in
            // CheckPassword.
            Assert.True(g.Flags.Password);
        }

        /// <summary>
        /// AllLocked matches AllEnabled. AllShow disables only the other settings, and
        /// AllGreyEnabled disables only the IP field.
        /// </summary>
        [Theory]
        [InlineData(U1.LockValues.AllDisabled, false, false, false)]
        [InlineData(U1.LockValues.AllLocked, true, true, true)]
        [InlineData(U1.LockValues.AllEnabled, true, true, true)]
        [InlineData(U1.LockValues.AllShow, true, true, false)]
        [InlineData(U1.LockValues.AllGreyEnabled, false, true, true)]
        public void Main_form_lock_states_reach_their_branch(U1.LockValues state, bool ip, bool password, bool other)
        {
            U1 tab = new U1();
            tab.Reset(Record(), false, 1);
            tab.Lock(state);
            Assert.Equal(ip, TabTestHelp.Find<Control>(tab, "UnitIPAddressText").Enabled);
            Assert.Equal(password, TabTestHelp.Find<TextBox>(tab, "PasswordText").Enabled);
            Assert.Equal(other, TabTestHelp.Find<CheckBox>(tab, "DSTCheck").Enabled);
        }

        [Fact]
        public void Connected_dhcp_unit_can_be_edited_but_its_ip()
        {
            TALVONIAStudioGlobal g = Record();
            g.Unit.AutoIP = true;
            U1 tab = new U1();
            tab.Reset(g, false, 1);
            // As MainForm.MainLock runs it: the transfer lockdown, then the connected view.
            tab.Lock(U1.LockValues.AllDisabled);
            tab.Lock(U1.LockValues.AllGreyEnabled);
            Assert.True(TabTestHelp.Find<CheckBox>(tab, "DSTCheck").Enabled);
            Assert.True(TabTestHelp.Find<RadioButton>(tab, "UseIPRadio").Enabled);
            Assert.True(TabTestHelp.Find<RadioButton>(tab, "ObtainDNSRadio").Enabled);
            Assert.True(TabTestHelp.Find<RadioButton>(tab, "ConnectByDNS1Radio").Enabled);
            // With AutoIP set, the grey state keeps the static IP and subnet fields disabled while
            // the rest of the tab is enabled.
            Assert.False(TabTestHelp.Find<Control>(tab, "UnitIPAddressText").Enabled);
            Assert.False(TabTestHelp.Find<Control>(tab, "SubnetMaskIPControl").Enabled);
        }
    }
}
