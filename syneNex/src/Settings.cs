using System;
using System.Windows.Forms;
using BrinoFen;
using SQLAccess;

namespace syneNex
{
    /// <summary>
    /// Site settings: the SQL Server, database, authentication, login and password that
    /// TALVONIAStudioRegistry builds the connection string from. Saving creates the database
    /// from the install script when the server does not list it.
    /// </summary>
    public class Settings : Form
    {
        private TALVONIAStudioRegistry Registry = new TALVONIAStudioRegistry();

        private Label ServerLabel;
        private TextBox ServerText;
        private Label DatabaseLabel;
        private TextBox DatabaseText;
        private Label AuthenticationLabel;
        private ComboBox AuthenticationCombo;
        private Label LoginLabel;
        private TextBox LoginText;
        private Label PasswordLabel;
        private TextBox PasswordText;
        private Button SaveButton;
        private Button CancelSettingsButton;

        public Settings()
        {
            InitializeComponent();

            // Convert.ToString of a missing value gives an empty string, so the box shows blank.
            ServerText.Text = Convert.ToString(Registry.Key.GetValue("SQLServerName"));
            // The install script builds the database under this name.
            DatabaseText.Text = Convert.ToString(Registry.Key.GetValue("SQLDatabaseName", "TALVONIAStudioDatabase"));
            // A missing value defaults to SQL Server authentication, and any stored value other
            // than 0 also selects it. Setting the index raises SelectedIndexChanged, which enables
            // the login fields to match.
            AuthenticationCombo.SelectedIndex = Convert.ToInt32(Registry.Key.GetValue("Authentication", 1)) == 0 ? 0 : 1;
            LoginText.Text = Convert.ToString(Registry.Key.GetValue("SQLLogin"));
            PasswordText.Text = Convert.ToString(Registry.Key.GetValue("SQLPassword"));
        }

        private void AuthenticationCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Windows authentication (0) needs no login or password.
            LoginText.Enabled = AuthenticationCombo.SelectedIndex == 1;
            PasswordText.Enabled = AuthenticationCombo.SelectedIndex == 1;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            Registry.Key.SetValue("SQLServerName", ServerText.Text.Trim());
            Registry.Key.SetValue("SQLDatabaseName", DatabaseText.Text.Trim());
            // The index is stored as 0 or 1 and read back by the constructor.
            Registry.Key.SetValue("Authentication", AuthenticationCombo.SelectedIndex);
            Registry.Key.SetValue("SQLLogin", LoginText.Text);
            Registry.Key.SetValue("SQLPassword", PasswordText.Text);

            this.Cursor = Cursors.WaitCursor;
            // CreateDatabase lists the server's databases (GetDatabaseList) and, when the named
            // one is missing, runs SQLAccess's install script through RunQuery.
            string message;
            try
            {
                // The settings are already written above, so they stay saved even when creation
                // fails or the server cannot be reached.
                message = new TALVONIAStudioDatabase().CreateDatabase()
                    ? "Settings saved. Restart the program to use them."
                    : "The database could not be created. Check the server, database name and login.";
            }
            catch (Exception ex)
            {
                message = "The server could not be reached: " + ex.Message;
            }
            this.Cursor = Cursors.Default;

            MessageBox.Show(message, "Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes the modal form, and the result is OK whatever the
            // message said.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.ServerLabel = new Label();
            this.ServerText = new TextBox();
            this.DatabaseLabel = new Label();
            this.DatabaseText = new TextBox();
            this.AuthenticationLabel = new Label();
            this.AuthenticationCombo = new ComboBox();
            this.LoginLabel = new Label();
            this.LoginText = new TextBox();
            this.PasswordLabel = new Label();
            this.PasswordText = new TextBox();
            this.SaveButton = new Button();
            this.CancelSettingsButton = new Button();
            this.SuspendLayout();

            Label[] labels = { ServerLabel, DatabaseLabel, AuthenticationLabel, LoginLabel, PasswordLabel };
            Control[] inputs = { ServerText, DatabaseText, AuthenticationCombo, LoginText, PasswordText };
            string[] names = { "Server", "Database", "Authentication", "Login", "Password" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new System.Drawing.Point(12, 15 + 30 * i);
                labels[i].Name = names[i] + "Label";
                labels[i].Size = new System.Drawing.Size(100, 20);
                labels[i].Text = names[i] + ":";
                inputs[i].Location = new System.Drawing.Point(120, 12 + 30 * i);
                inputs[i].Size = new System.Drawing.Size(220, 22);
                inputs[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(inputs[i]);
            }
            this.ServerText.Name = "ServerText";
            this.DatabaseText.Name = "DatabaseText";
            this.AuthenticationCombo.Name = "AuthenticationCombo";
            this.AuthenticationCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AuthenticationCombo.Items.AddRange(new object[] { "Windows Authentication", "SQL Server Authentication" });
            this.AuthenticationCombo.SelectedIndexChanged += new EventHandler(this.AuthenticationCombo_SelectedIndexChanged);
            this.LoginText.Name = "LoginText";
            this.PasswordText.Name = "PasswordText";
            this.PasswordText.UseSystemPasswordChar = true;

            this.SaveButton.Location = new System.Drawing.Point(184, 170);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 26);
            this.SaveButton.TabIndex = 5;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
            this.CancelSettingsButton.DialogResult = DialogResult.Cancel;
            this.CancelSettingsButton.Location = new System.Drawing.Point(265, 170);
            this.CancelSettingsButton.Name = "CancelSettingsButton";
            this.CancelSettingsButton.Size = new System.Drawing.Size(75, 26);
            this.CancelSettingsButton.TabIndex = 6;
            this.CancelSettingsButton.Text = "Cancel";
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.CancelSettingsButton);

            this.AcceptButton = this.SaveButton;
            this.CancelButton = this.CancelSettingsButton;
            this.ClientSize = new System.Drawing.Size(354, 208);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Site Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
