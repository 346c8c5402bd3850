// Stand-in for iScent2Library.iScentMain, the scent product's main view (outside code). The
// host docks it and routes its commands here; the stand-in shows a plain view and each command
// returns without action.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iScent2Library
{
    public class iScentMain : UserControl
    {
        private Form owner;
        private ButtonsUI buttons;

        public event EventHandler<EventArgs> MainChangeScent;

        public iScentMain()
        {
            Controls.Add(new Label { Text = "iScent", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        public string HeaderText { get { return "iScent"; } }

        public Icon MainIcon { get { return owner.Icon; } }

        public void LoadSet(Form owner, ButtonsUI buttons, bool startup)
        {
            this.owner = owner;
            this.buttons = buttons;
            if (MainChangeScent != null)
                MainChangeScent(this, EventArgs.Empty);
        }

        public void SwitchForms(byte form) { }
        public void ResetForms(bool reset) { }
        public void RefreshControls() { }
        public void search_Click() { }
        public void Save() { }
        public void Delete() { }
        public void DeleteRecord(string status, int table) { }
        public void Connect() { }
        public void Disconnect(bool force) { }
        public void CloseCon() { }
        public void Upload() { }
        public void Download() { }
        public void FirmwareUpdate() { }
        public void FactoryReset() { }
    }
}
