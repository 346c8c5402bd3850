using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// Audio file picker for a given number of files: exactly count when exact is set, else up to
    /// count. The chosen paths are in selectedPaths after ShowDialog returns OK.
    /// </summary>
    public class TALVONIAOpenFileDialog
    {
        public List<string> selectedPaths = new List<string>();
        private int count;
        private bool exact;

        public TALVONIAOpenFileDialog(int count, bool exact)
        {
            this.count = count;
            this.exact = exact;
        }

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = count > 1;
                dialog.Filter = "Audio files (*.mp3;*.wav)|*.mp3;*.wav|All files (*.*)|*.*";
                dialog.Title = (exact ? "Select " : "Select up to ") + count + " file(s)";
                while (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (dialog.FileNames.Length == count || (!exact && dialog.FileNames.Length < count))
                    {
                        selectedPaths = new List<string>(dialog.FileNames);
                        return DialogResult.OK;
                    }
                    MessageBox.Show(dialog.Title + ".", "Wrong number of files", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return DialogResult.Cancel;
            }
        }
    }
}
