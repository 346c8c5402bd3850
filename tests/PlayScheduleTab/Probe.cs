using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

public class ProbeTests
{
    private readonly ITestOutputHelper output;
    public ProbeTests(ITestOutputHelper o) { output = o; }

    void Dump(Control c, string indent)
    {
        output.WriteLine(indent + c.GetType().FullName + " '" + c.Text + "' " + c.Name);
        foreach (Control k in c.Controls) Dump(k, indent + "  ");
    }

    [Fact]
    public void Probe()
    {
        var th = new Thread(() =>
        {
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(500);
                foreach (Form f in Application.OpenForms)
                {
                    Form ff = f;
                    ff.Invoke((MethodInvoker)(() => { output.WriteLine("FORM " + ff.GetType().FullName + " '" + ff.Text + "' modal=" + ff.Modal); Dump(ff, "  "); ff.Close(); }));
                }
            }
        }) { IsBackground = true };
        th.Start();
        var r = MessageBox.Show("hello?", "cap", MessageBoxButtons.YesNo);
        output.WriteLine("result " + r);
        var d = new OpenFileDialog { Multiselect = true };
        d.ShowDialog();
        output.WriteLine("files " + string.Join("|", d.FileNames));
    }
}
