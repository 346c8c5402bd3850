/*
 * Tests the stream tab against a TALVONIAStudioGlobal record. Reset fills the stream text boxes
 * from the record, and typing into a box writes straight back to the record and adds its field
 * name to the changes list. PreSave rewrites addresses it can parse into host:port form and leaves
 * the rest alone. Lock enables or greys the boxes, and it shows the record afresh when
 * constants.reset_stream_tab is set. Each test builds a fresh record and tab and calls Reset
 * first, and the later assertions depend on that.
 */
using System.Windows.Forms;
using BrinoFen;
using Xunit;
using Stream = StreamControl.StreamControl;

namespace Tests.Tabs
{
    public class StreamControlTests
    {
        /// <summary>
        /// Only channel 1 is filled in, so every other channel starts from its default and the
        /// placeholder checks below hold.
        /// </summary>
        static TALVONIAStudioGlobal Record()
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = "K1234";
            g.Unit.StreamName1 = "Jazz";
            g.Unit.StreamIp1 = "radio.example:8000";
            return g;
        }

        [Fact]
        public void Reset_shows_the_streams_and_an_edit_reaches_the_global()
        {
            TALVONIAStudioGlobal g = Record();
            Stream tab = new Stream();
            tab.Reset(g);
            var changes = TabTestHelp.Changes(tab);
            Assert.Equal("Jazz", TabTestHelp.Find<TextBox>(tab, "StreamName1").Text);
            Assert.Equal("radio.example:8000", TabTestHelp.Find<TextBox>(tab, "StreamIp1").Text);
            // Unused channels show (and store) the placeholders.
            Assert.Equal("Channel #2", TabTestHelp.Find<TextBox>(tab, "StreamName2").Text);
            // Reset writes the placeholder into the record for unused channels, yet the changes
            // list stays empty, so writes made by Reset itself do not count as edits.
            Assert.Equal("NONE:NONE", g.Unit.StreamIp2);
            Assert.Empty(changes);

            // Setting Text directly stands in for typing; it must update the matching record field
            // and log that field's name in changes.
            TabTestHelp.Find<TextBox>(tab, "StreamIp20").Text = "news.example:9000";
            Assert.Equal("news.example:9000", g.Unit.StreamIp20);
            Assert.Contains("StreamIp20", changes);
        }

        [Fact]
        public void PreSave_brings_valid_addresses_into_host_port_form()
        {
            TALVONIAStudioGlobal g = Record();
            Stream tab = new Stream();
            tab.Reset(g);
            TabTestHelp.Find<TextBox>(tab, "StreamIp1").Text = "http://radio.example";
            // Text that is not an address is saved unchanged.
            TabTestHelp.Find<TextBox>(tab, "StreamIp2").Text = "a,b";
            // A port is 0 to 65535.
            TabTestHelp.Find<TextBox>(tab, "StreamIp3").Text = "http://radio.example:40000";
            // -5 is outside 0 to 65535, so this entry keeps its full URL. PreSave still returns
            // true, so such an entry does not block the save.
            TabTestHelp.Find<TextBox>(tab, "StreamIp4").Text = "http://radio.example:-5";
            Assert.True(tab.PreSave());
            Assert.Equal("radio.example:80", g.Unit.StreamIp1);
            Assert.Equal("a,b", g.Unit.StreamIp2);
            Assert.Equal("radio.example:40000", g.Unit.StreamIp3);
            Assert.Equal("http://radio.example:-5", g.Unit.StreamIp4);
        }

        [Fact]
        public void Grey_state_locks_the_streams_and_a_saved_record_is_shown_afresh()
        {
            TALVONIAStudioGlobal g = Record();
            Stream tab = new Stream();
            tab.Reset(g);
            TextBox name = TabTestHelp.Find<TextBox>(tab, "StreamName1");
            // AllGreyEnabled disables the stream boxes and AllEnabled turns them back on.
            tab.Lock(Stream.LockValues.AllGreyEnabled);
            Assert.False(name.Enabled);
            tab.Lock(Stream.LockValues.AllEnabled);
            Assert.True(name.Enabled);

            // The changes list is taken only after the Lock calls above, so it sees only what the
            // refresh does.
            var changes = TabTestHelp.Changes(tab);
            g.Unit.StreamName1 = "Blues";
            // With the flag set, Lock reloads the edited record into the boxes and clears the
            // flag, and these writes are not logged as changes.
            constants.reset_stream_tab = true;
            tab.Lock(Stream.LockValues.AllEnabled);
            Assert.Equal("Blues", name.Text);
            Assert.False(constants.reset_stream_tab);
            Assert.Empty(changes);
        }
    }
}
