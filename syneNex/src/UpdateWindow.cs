/*
 * Checks an FTP server for a newer build of the update manager and downloads it while a spinning
 * picture shows progress. Start reads the installed manager's product version and optionally
 * checks that an ID code is allowed. It then lists the server folder, picks the highest year and
 * sub-number above the installed one, and passes that file name to GetFile. A background thread
 * rotates a copy of the picture box image through Invoke until stopDisplay clears the shared run
 * flag. The constructor's main-window position and size are used only to center this window on
 * load.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace syneNex
{
    public partial class UpdateWindow : Form
    {
        private Point MainLocation;
        private Size MainSize;

        private Thread display;
        private Image org;
        /// <summary>
        /// Current spinner angle in degrees, shared by the spinner thread and the UI. It drops by
        /// 2.5 each tick and wraps back to 1 after reaching -360, which takes 144 ticks.
        /// </summary>
        private float test = -1;
        /// <summary>
        /// Loop flag for the spinner thread, cleared by stopDisplay or when Invoke fails.
        /// </summary>
        private bool run = true;
        string IDCODE = "";
        /// <summary>
        /// Reads the server host from the registry value UpdateFTPServer, falling back to a default
        /// host when the value is absent.
        /// </summary>
        string FTPSERVER = Convert.ToString(new BrinoFen.TALVONIAStudioRegistry().Key.GetValue("UpdateFTPServer", "public.updates.example"));

        public UpdateWindow(Point MainLoc, Size mainSize)
        {
            InitializeComponent();
            MainLocation = MainLoc;
            MainSize = mainSize;
        }
        /// <summary>
        /// Shows the code box and keeps the ID code. Start runs only when Enter is pressed in that
        /// box with the expected text.
        /// </summary>
        public void AdminUpdate(string idcode)
        {
            textBox1.Visible = true;
            IDCODE = idcode;            
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (textBox1.Text == "<ADMIN_CODE>")
                {
                    Start(this.IDCODE);
                }
            }
        }

        public void Start(string idcode)
        {
            int VER = 2015;
            int SUB = 0;
            string PATH = BrinoFen.logclass.AppDIR + @"\UpdateManager.exe";
            // The product version is split on dots: the first part becomes VER and the fourth SUB,
            // so 2015.1.0.7 gives VER 2015 and SUB 7.
            String[] VERSION = FileVersionInfo.GetVersionInfo(PATH).ProductVersion.Split('.');
            VER = Convert.ToInt32(VERSION[0]);
            SUB = Convert.ToInt32(VERSION[3]);
            label1.Text = "Checking for updates to the Update Manager, please wait...";
            // Lets the new label text paint before the blocking FTP calls.
            Application.DoEvents();
            this.startDisplay();
            bool ALLOWED = true;
            FtpWebRequest ftp;
            // A GetFileSize request on Allowed/<idcode> acts as the permission check. Only a
            // file-unavailable reply blocks the update; success or any other failure leaves
            // ALLOWED true.
            if (idcode != "NONE" && idcode != "")
            {
                ftp = (FtpWebRequest)WebRequest.Create("ftp://" + FTPSERVER + "/Update/Allowed/" + idcode);
                ftp.Credentials = new NetworkCredential("publicftp", "<FTP_PASSWORD>");
                ftp.Method = WebRequestMethods.Ftp.GetFileSize;
                try
                {
                    FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                }
                catch (WebException ex)
                {
                    // A server that cannot be reached gives no response; the listing below then
                    // fails and is reported.
                    FtpWebResponse response = (FtpWebResponse)ex.Response;
                    if (response != null && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        ALLOWED = false;
                    }
                }
            }
            else
            {
                ALLOWED = false;
            }
            if (ALLOWED)
            {
                ftp = (FtpWebRequest)WebRequest.Create("ftp://" + FTPSERVER + "/Update/UpdateManager/");
                ftp.Credentials = new NetworkCredential("publicftp", "<FTP_PASSWORD>");
                ftp.Method = WebRequestMethods.Ftp.ListDirectory;
                try
                {
                    using (FtpWebResponse response = (FtpWebResponse)ftp.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // Only names of the form <name>_<year>_<letter><sub> are versions; anything
                        // else in the folder is passed over.
                        String[] fileList = reader.ReadToEnd().Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                            .Where(f => Regex.IsMatch(f, @"^[^_]*_\d+_.\d+$")).ToArray();
                        Dictionary<int, List<int>> versions = new Dictionary<int, List<int>>();
                        foreach (String f in fileList)
                        {
                            int ver = Convert.ToInt32(f.Split('_')[1]);
                            // The character after the second underscore is dropped, so UM_2015_b6
                            // gives year 2015 and sub 6.
                            int sub = Convert.ToInt32(f.Split('_')[2].Remove(0, 1));
                            if (!versions.ContainsKey(ver))
                            {
                                versions.Add(ver, new List<int> { sub });
                            }
                            else
                            {
                                versions[ver].Add(sub);
                            }
                        }
                        for (int i = 0; i < versions.Count; i++)
                        {
                            // Sorting each year's subs ascending lets the scan below end on the
                            // largest sub within a year.
                            versions.ElementAt(i).Value.Sort();
                        }
                        bool s = false;
                        // With installed 2015/3 and files UM_2015_b4, UM_2015_b6 and UM_2016_a1,
                        // year 2015 moves SUB to 4 and then 6; year 2016 then sets VER 2016 and
                        // SUB 1.
                        foreach (var ver in versions)
                        {
                            if (ver.Key >= VER)
                            {
                                foreach (var sub in ver.Value)
                                {
                                    if (ver.Key > VER || sub > SUB)
                                    {
                                        VER = ver.Key;
                                        SUB = sub;
                                        s = true;
                                    }
                                }
                            }
                        }
                        if (s)
                            s = GetFile(fileList.First(f => Convert.ToInt32(f.Split('_')[1]) == VER && Convert.ToInt32(f.Split('_')[2].Remove(0, 1)) == SUB));
                        if (!s)
                        {
                            label1.Text = "No Updates Available...";
                        }
                        else
                        {
                            label1.Text = "Update Manager updated successfully, starting now!";
                            // Close raises FormClosing, which spins for a further five seconds
                            // before the window goes.
                            this.Close();
                        }
                    }
                }
                catch (WebException ex)
                {
                    // Listing failures that throw WebException are shown raw in a message box.
                    MessageBox.Show(ex.ToString());
                }
            }
            else
            {
                label1.Text = "No Updates Available...";
            }
            // Restores and hides the picture; the spinner thread exits at its next loop check.
            this.stopDisplay();
        }
        
        private void startDisplay()
        {
            this.pictureBox1.Visible = true;
            // The clone is the fixed source for every frame, so rotations do not compound.
            org = (Image)pictureBox1.Image.Clone();
            run = true;
            display = new Thread(new ThreadStart(displayThread));
            display.IsBackground = true;
            display.Start();
        }
        
        private void stopDisplay()
        {
            pictureBox1.Image = org;
            pictureBox1.Visible = false;
            run = false;
        }
        private void displayThread()
        {
            while (run)
            {
                Thread.Sleep(25);                
                try
                {
                    // Frames are drawn on the UI thread. Once the form can no longer be invoked,
                    // InvalidOperationException ends the loop.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.pictureBox1.Image = RotateImageByAngle(org, test += -2.5f);
                    }));
                }
                catch (InvalidOperationException ex)
                {
                    run = false;
                }
                if (test <= -360)
                {
                    test = 1;
                }
            }
        }

        /// <summary>
        /// Rotates about the image centre by moving the origin there, rotating, then moving it
        /// back. The output keeps the source size, so corners that swing outside are cut off.
        /// </summary>
        private Bitmap RotateImageByAngle(Image oldBitmap, float angle)
        {
            Bitmap newBitmap = new Bitmap(oldBitmap.Width, oldBitmap.Height);
            newBitmap.SetResolution(oldBitmap.HorizontalResolution, oldBitmap.VerticalResolution);
            Graphics g = Graphics.FromImage(newBitmap);
            g.TranslateTransform((float)oldBitmap.Width / 2, (float)oldBitmap.Height / 2);
            g.RotateTransform(angle);
            g.TranslateTransform(-(float)oldBitmap.Width / 2, -(float)oldBitmap.Height / 2);
            g.DrawImage(oldBitmap, new Point(0, 0));
            return newBitmap;
        }

        private void UpdateWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Local copies shadow the fields, keeping this spin apart from the background thread.
            // 200 frames at 25 ms hold the close for about five seconds and turn 500 degrees;
            // Refresh forces each repaint while the UI thread is busy here.
            Image org = (Image)pictureBox1.Image.Clone();
            float test = -1;
            for (int i = 0; i < 200; i++)
            {
                Thread.Sleep(25);
                pictureBox1.Image = RotateImageByAngle(org, test += -2.5f);
                this.Refresh();
            }
        }

        private void UpdateWindow_Load(object sender, EventArgs e)
        {
            // Centers over the main window, e.g. main X 100 and width 800 with this width 400
            // gives X 100 + 200 = 300.
            this.Location = new Point(MainLocation.X + ((MainSize.Width - this.Size.Width) / 2), MainLocation.Y + ((MainSize.Height - this.Size.Height) / 2));
        }

        private bool GetFile(string file)
        {
            FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create("ftp://" + FTPSERVER + "/Update/UpdateManager/" + file);
            ftp.Credentials = new NetworkCredential("publicftp", "<FTP_PASSWORD>");
            ftp.Method = WebRequestMethods.Ftp.DownloadFile;            
            try
            {                
                int Length = 2048;
                Byte[] buffer = new Byte[Length];                
                Stream ftpstream = ftp.GetResponse().GetResponseStream();
                // Saves under the temp folder of RootDir with the server's file name;
                // FileMode.Create overwrites an earlier copy.
                using (FileStream fileStream = new FileStream(BrinoFen.logclass.RootDir + @"temp\" + file, FileMode.Create))
                {
                    while(true)
                    {
                        // Read returns 0 only at the end of the stream, which ends the copy loop.
                        Length = ftpstream.Read(buffer, 0, buffer.Length);
                        if (Length == 0)
                        {
                            break;
                        }
                        fileStream.Write(buffer, 0, Length);
                    }                    
                }
                return true;
            }
            catch(WebException ex)
            {
                // Any WebException yields false, which Start reports as no updates available.
                FtpWebResponse response = (FtpWebResponse)ex.Response;
                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return false;
                }
                return false;
            }
            
        }
    }
}
