using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using BrinoFen;
using System.Drawing;
using SplashScreen.Properties;

namespace SplashScreen
{
  public partial class SplashScreen : Form
  {
    private string Product = "";
    private string Version = "";
    private string Title = "";
    private string Copyright = "";
    private Label lb;
    private VScrollBar sb;
    private byte licenseType = 255;

    public SplashScreen(string _Product, string _Version, string _Title, string _Copyright, byte _licenseType)
    {
      InitializeComponent();
      Product = _Product;
      Version = _Version;
      Title = _Title;
      Copyright = _Copyright.Replace("xxxx", DateTime.Now.Year.ToString());
      licenseType = _licenseType;
    }

    private void SplashScreen_Shown(object sender, EventArgs e)
    {
      Text = string.Format("{0}", Product);
      if (licenseType == LicenseTypes.AE4000)
      {
        // Code 2's layout is 200 pixels shorter: the picture and the form shrink by that amount,
        // label2 moves up by it, and linkLabel1 moves up by 205.
        int adjHeight = 200;
        label2.Location = new Point(label2.Location.X, label2.Location.Y - adjHeight);
        pictureBox1.Height = pictureBox1.Height - adjHeight;
        Height -= adjHeight;
        Product = "AE4000 Management Studio";
        Copyright = "Copyright © Contoso Aroma";

        VersionLabel.Text = String.Format("{0}\nVersion {1} \n\n{2}\n\n\nDesigned and Developed by\nAlex Example, Sam Sample\nand Pat Placeholder", Product, Version, Copyright);
        Icon = Resources.SelbeLioIcon;
        pictureBox1.Image = Resources.aeSplash;
        linkLabel1.Location = new Point(linkLabel1.Location.X, linkLabel1.Location.Y - (adjHeight+5));
        linkLabel1.Text = "http://www.contoso-aroma.example";
      }
      else
      {
        string email = Copyright.Substring(0, 23);
        string phone = Copyright.Substring(24, 29);
        Copyright = (phone + "\r\n" + email);

        VersionLabel.Text = String.Format("{0}\nVersion {1}\n\n{2}\n\n\nDesigned and Developed by\nAlex Example, Sam Sample\nand Pat Placeholder", Product, Version, Copyright);
        linkLabel1.Text = "fabrikamlabs.example";
      }
      // Code 1 has already gone through the else branch, so it keeps that text and link and only
      // swaps the icon and the image.
      if(licenseType == LicenseTypes.iScentral)
      {
        Icon = Resources.iScentral_Icon;
        pictureBox1.Image = Resources.iSentralSplash;
      }
      if(licenseType == LicenseTypes.TALVONIAStudio)
      {
        typeLabel.Visible = true;
        StudioLabel.Visible = true;
        // A product name containing "Distribution" replaces the overlay text and nudges it 6
        // pixels to the right.
        if (Product.Contains("Distribution")) {
          typeLabel.Text = "Distribution";
          typeLabel.Location = new Point(typeLabel.Left + 6, typeLabel.Top);
        }
      }
      // Setting TopMost and then clearing it raises the window above others once without keeping
      // it pinned.
      TopMost = true;
      TopMost = false;
    }

    private void SplashScreen_FormClosed(object sender, FormClosedEventArgs e)
    {
      Dispose();
    }

    private void SplashTimer_Tick(object sender, EventArgs e)
    {
      // Close raises FormClosed, whose handler then disposes the form.
      Close();
    }

    void button1_Click(object sender, EventArgs e)
    {
      DirectoryInfo dir = new DirectoryInfo(logclass.AppDIR);
      FileInfo[] files = dir.GetFiles("*.dll");

      string fvi = "";
      foreach (FileInfo file in files)
      {
        string x = GetFileVersion(file.FullName);
        if (x.Length > 0)
          fvi += x + "\n";
      }
      MessageBox.Show(fvi, "File Version Information");
    }

    public string GetFileVersion(string filename)
    {
      System.Diagnostics.FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(filename);
      string description = fvi.FileDescription; // get 'description' of file
      string version = fvi.FileVersion; // get version of file
      if (version == null || version.Length == 0)
      {
        version = "";
        return version;
      }
      string result;
      if (description == null || description.Trim().Length == 0)
      {
        if (fvi.InternalName != null && fvi.InternalName.Length > 0)
          description = fvi.InternalName;
        else
        {
          FileInfo fi = new FileInfo(filename);
          description = fi.Name;
        }
      }
      result = description + " Version " + version;
      return result;
    }

    /// <summary>
    /// Each click builds a new modal window and replaces lb and sb, which the scroll handlers read.
    /// A 1280-pixel label in a 700-pixel window gives sb a Maximum of 580, which bounds how far the
    /// label can be lifted.
    /// </summary>
    private void label2_Click(object sender, EventArgs e)
    {
      Form f1 = new Form();
      if (licenseType == LicenseTypes.AE4000)
      {
        f1.Text = "Software License Agreement";
      }
      else
      {
        f1.Text = "Dealer License Agreement";
      }
      f1.Icon = SystemIcons.Information;
      lb = new Label();
      
      lb.AutoSize = false;
      lb.Text = LicenseAgreements.GetLicAgree(licenseType);
      f1.Size = new Size(625, 700);
      f1.Controls.Add(lb);
      lb.Size = new Size(610, 1280);
      lb.Location = new Point(0, 0);
      lb.Padding = new Padding(15, 15, 15, 15);
      lb.MouseWheel += new MouseEventHandler(lb_MouseClick);
      lb.MouseEnter += new EventHandler(lb_MouseEnter);


      sb = new VScrollBar();
      f1.Controls.Add(sb);
      sb.Dock = DockStyle.Right;
      sb.BringToFront();
      sb.Maximum = lb.Size.Height - 700;
      sb.Scroll += new ScrollEventHandler(Sb_Scroll);
      f1.ShowDialog();
    }

    public void Sb_Scroll(object sender, ScrollEventArgs e)
    {
      // Shifting the label by the old value minus the new value keeps its top at minus the scroll
      // value. For example, scrolling from 0 to 40 puts it at Y = -40.
      lb.Location = new Point(lb.Location.X, lb.Location.Y + (e.OldValue - e.NewValue));
    }

    public void lb_MouseClick(object sender, MouseEventArgs e)
    {
      // Wheel handler that steps Value by 5, downward for a negative Delta, and skips the step
      // once within 5 of a bound. Setting Value in code does not raise Scroll, so the label is
      // shifted here by the same amount.
      int oldvalue = sb.Value;
      if (e.Delta < 0)
      {
        if (sb.Value < sb.Maximum - 5)
        {
          sb.Value += 5;
        }
      }
      else
      {
        if (sb.Value > sb.Minimum + 5)
        {
          sb.Value -= 5;
        }
      }
      lb.Location = new Point(lb.Location.X, lb.Location.Y + (oldvalue - sb.Value));
    }

    public void lb_MouseEnter(object sender, EventArgs e)
    {
      lb.Focus();
    }

    /// <summary>
    /// The hover colour swap makes label2 behave like a link.
    /// </summary>
    private void label2_MouseEnter(object sender, EventArgs e)
    {
      label2.ForeColor = SystemColors.Highlight;
    }

    private void label2_MouseLeave(object sender, EventArgs e)
    {
      label2.ForeColor = Color.Blue;
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (linkLabel1.Text.ToLower().Contains("fabrikamlabs"))
      {
        System.Diagnostics.Process.Start("http://www." + linkLabel1.Text.ToLower());
      }
      else
      {
        System.Diagnostics.Process.Start(linkLabel1.Text);
      }
        
    }
  }
}
