/*
 * Fetches the latest version information from an update server and shows a small borderless dialog
 * offering the newer application installer and the firmware archive. `checkForUpdates` must run
 * first: it parses the server reply with `VersionResponse`, sets `firmVer`, `dlApp` and `dlFirm`,
 * and shows the form. The Download button then starts one asynchronous `WebClient` download per
 * needed file into a temp folder. The download handlers share the progress bar and the `done` and
 * `failed` fields to decide the dialog's final message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace BrinoFen
{
    /// <summary>
    /// Holds the three string values read from the server's flat JSON-like version reply.
    /// </summary>
    class VersionResponse
    {
        public String Firmware { get; set; }
        public String Studio { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// Parses by splitting on commas, stripping braces, quotes and spaces, then splitting on
        /// colons. For example, {"studio": "1.3", "firmware": "f2"} gives Studio "1.3" and Firmware
        /// "f2". Unknown keys are ignored, missing keys leave their property null, and a value
        /// containing a colon keeps only its part before that colon.
        /// </summary>
        public VersionResponse( string JSONstr)
        {
            string[] KVPs = JSONstr.Split(',');
            foreach (string KVP in KVPs)
            {
                string cleanString = KVP.Replace("{", "").Replace("}", "").Replace("\"", "").Replace(" ", "");
                string[] KV = cleanString.Split(':');
                switch (KV[0])
                {
                    case "studio":
                        this.Studio = KV[1];
                        break;
                    case "firmware":
                        this.Firmware = KV[1];
                        break;
                    case "token":
                        this.Token = KV[1];
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public class Updater
    {
        /// <summary>
        /// The dialog and its controls are built once in the constructor and are disposed together
        /// when the form is disposed.
        /// </summary>
        Form tmp = new Form();
        Label lbl1 = new Label();
        ProgressBar prb = new ProgressBar();
        Panel pn1 = new Panel();
        Button ignore = new Button();
        Button download = new Button();

        private bool _manual = false;

        /// <summary>
        /// Both flags start true and are recomputed by `checkForUpdates`; the download and progress
        /// handlers read them to decide which files to fetch and how to scale progress.
        /// </summary>
        private bool dlApp = true;
        private bool dlFirm = true;

        /// <summary>
        /// The server base URL comes from the registry value "UpdateAPIBase", falling back to a
        /// built-in address when that value is absent.
        /// </summary>
        private string apibase = Convert.ToString(new TALVONIAStudioRegistry().Key.GetValue("UpdateAPIBase", "http://203.0.113.10:3000"));

        /// <summary>
        /// Stays empty until `checkForUpdates` copies the server's firmware name, which names the
        /// .tar file to fetch and look for.
        /// </summary>
        private string firmVer = "";

        public Updater(bool manual)
        {
            _manual = manual;
            tmp.FormBorderStyle = FormBorderStyle.None;
            tmp.Height = 125;
            tmp.Width = 154;

            lbl1.Dock = DockStyle.Fill;
            lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            prb.Dock = DockStyle.Bottom;
            prb.Height = 20;
            prb.Visible = false;
            prb.Step = 1;
            prb.Maximum = 100;
            prb.Minimum = 0;
            prb.Value = 0;

            pn1.Dock = DockStyle.Bottom;
            pn1.Height = 30;
            pn1.Padding = new Padding(5);

            ignore.Text = "Ignore";
            ignore.Dock = DockStyle.Left;
            ignore.Width = 70;
            ignore.Click += ig_click;

            download.Text = "Download";
            download.Dock = DockStyle.Right;
            download.Width = 70;
            download.Click += dn_click;

            pn1.Controls.Add(ignore);
            pn1.Controls.Add(download);
            tmp.Controls.Add(lbl1);
            tmp.Controls.Add(prb);
            tmp.Controls.Add(pn1);
        }

        /// <summary>
        /// Closing also disposes the form, so each `Updater` can show its dialog only once.
        /// </summary>
        void ig_click(object sender, EventArgs args)
        {
            this.tmp.Close();
            this.tmp.Dispose();
        }
        void dn_click(object sender, EventArgs args)
        {
            Button thisBtn = (Button)sender;
            // After a successful download the same button is relabelled "YES", so only the
            // "Download" label starts downloads.
            if (thisBtn.Text == "Download")
            {
                this.prb.Visible = true;
                this.ignore.Enabled = false;
                this.download.Enabled = false;

                if (this.dlApp)
                {
                    using (var client = new WebClient())
                    {
                        client.DownloadProgressChanged += dlprg_change;
                        // The installer is saved under a fixed name in the temp subfolder of
                        // `logclass.RootDir`.
                        client.DownloadFileAsync(new Uri(this.apibase + "/server/iConnect Studio Installer.exe"), logclass.RootDir + "temp\\iConnect Studio Installer.exe");
                        client.DownloadFileCompleted += dlprg_complete;


                    }
                }
                if (this.dlFirm)
                {
                    using (var client = new WebClient())
                    {
                        client.DownloadProgressChanged += dlprg_change;
                        client.DownloadFileAsync(new Uri(this.apibase + "/server/" + firmVer + ".tar"), logclass.RootDir + "temp\\" + firmVer + ".tar");
                        client.DownloadFileCompleted += dlprg_complete;


                    }
                }
            }
            else
            {
            }
        }

        private void dlprg_change(object sender, DownloadProgressChangedEventArgs e)
        {
            // When both files download, each report is halved so that one file's full progress
            // fills only half the bar: a report of 80% sets the bar to 40.
            this.prb.Value = (this.dlApp && this.dlFirm) ? (e.ProgressPercentage / 2) : (e.ProgressPercentage);
        }

        /// <summary>
        /// `done` counts finished downloads across both clients. `failed` holds the most recent
        /// error message and is never cleared, so one failure keeps the dialog in its failure
        /// state.
        /// </summary>
        private int done = 0;
        private string failed = null;
        private void dlprg_complete(object sender, AsyncCompletedEventArgs e)
        {
            done++;
            if (e.Error != null) failed = e.Error.Message;
            this.ignore.Enabled = true;
            this.download.Enabled = true;
            // A failed download is reported, not offered for install.
            if (failed != null)
            {
                this.lbl1.Text = "Download failed: " + failed;
                this.download.Visible = false;
                this.ignore.Text = "OK";
                this.ignore.Dock = DockStyle.Fill;
            }
            else if ((this.dlApp && this.dlFirm && done == 2) || (this.dlApp && done == 1))
            {
                this.lbl1.Text = "Download complete. Would you like to install the iConnect Studio update now? WARNING, this will close Management and Distribution.";

                this.ignore.Text = "NO";
                this.download.Text = "YES";
            }
            else
            {
                this.lbl1.Text = "Download complete.";
                this.download.Visible = false;
                this.ignore.Text = "OK";
                this.ignore.Dock = DockStyle.Fill;
            }
        }

        public void checkForUpdates()
        {
            VersionResponse latest = new VersionResponse(new WebClient().DownloadString(this.apibase + "/server/version"));
            this.firmVer = latest.Firmware;
            this.dlApp = new Version(latest.Studio) > Assembly.GetExecutingAssembly().GetName().Version;
            // Firmware is needed only when no file named after the server's firmware version
            // exists anywhere under the firmware folder, including its subfolders.
            this.dlFirm = Directory.GetFiles(logclass.AppDIR + "\\firmware", this.firmVer + ".tar", SearchOption.AllDirectories).Length == 0;
            if (!this.dlApp && !this.dlFirm)
            {
                this.lbl1.Text = "There are no updates available at this time.";
                this.download.Visible = false;
                this.ignore.Text = "OK";
                this.ignore.Dock = DockStyle.Fill;
            }
            else
            {
                this.lbl1.Text = "There is an update available for iConnect Studio and iLink Firmware. Would you like to download them now?";
            }
            this.tmp.Show();
        }

    }
}
