/*
 * A modal dialog that finds rows whose key value has no matching row in a related unit table,
 * counts them, and deletes them if the user agrees. When the form is shown, it starts a background
 * display thread that polls shared counters every 250 ms and pushes them to labels and progress
 * bars. It then starts one worker thread per table query. Workers raise the counters through the
 * lock-guarded AddTo methods and queue parameterized DELETE statements in recIssues. The worker
 * that finishes last triggers FinishStep, which waits for the Fix or Cancel reply and splits the
 * deletions across FixSet threads. The display thread calls clear after the final deletion, which
 * resets all shared state for the next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using BrinoFen;

namespace syneNex
{
  public partial class RecordValidation : Form
  {
    /// <summary>
    /// While false, FormClosing asks for confirmation. CloseForm and a confirmed close both set it.
    /// </summary>
    private bool allowClose = false;
    /// <summary>
    /// Read without locking by the display thread, the workers and the wait loops. Once set,
    /// polling ends and workers skip their remaining records.
    /// </summary>
    private bool stop = false;
    /// <summary>
    /// An empty string means no answer yet. The buttons set "fix" or "cancel", FinishFragmentation
    /// polls the value from a worker thread, and clear resets it.
    /// </summary>
    private string inputReply = "";

    /// <summary>
    /// Each entry is a two-element array: the DELETE statement string and its parameter dictionary.
    /// Workers add entries while locking the list itself.
    /// </summary>
    private List<object[]> recIssues = new List<object[]>();

    /// <summary>
    /// Each count field is a total updated by workers, and its cur partner is the value the display
    /// thread last showed. The UI is touched only when the two differ.
    /// </summary>
    private int curRec = 0;
    private int recCount = 0;
    private object recCountLock = new object();

    private int curChecked = 0;
    private int checkedCount = 0;
    private object checkedCountLock = new object();

    private int curIssue = 0;
    private int issueCount = 0;
    private object issueCountLock = new object();

    private int curFixed = 0;
    private int fixedCount = 0;
    private object fixedCountLock = new object();

    /// <summary>
    /// -1 before the form is shown, 0 while fragmentation runs, and 1 once that step is finished.
    /// FinishStep chooses its work by this value.
    /// </summary>
    private int step = -1;
    /// <summary>
    /// The number of worker threads the current step started. When doneCount reaches this number,
    /// FinishStep runs.
    /// </summary>
    private int waitFor = 0;
    
    private int doneCount = 0;
    private object doneCountLock = new object();

    /// <summary>
    /// Closes without the warning prompt. FormClosing then sets the DialogResult to Abort.
    /// </summary>
    public void CloseForm()
    {
      this.allowClose = true;
      this.Close();
    }

    public RecordValidation()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Answering No cancels the close. Answering Yes sets stop so the background threads wind down.
    /// Any close that goes ahead ends with the DialogResult set to Abort.
    /// </summary>
    private void RecordValidation_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!allowClose)
      {
        DialogResult dialogResult = MessageBox.Show(
          "Warning, closing this window before the validation process finishes could leave your database in a broken state. Are you sure you want to close and stop this validation process?",
          "Close Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

        if (dialogResult == DialogResult.No)
        {
          e.Cancel = true;
        }
        else
        {
          this.stop = true;
          this.allowClose = true;
        }
      }

      if (allowClose)
      {
        this.DialogResult = DialogResult.Abort;
      }
    }

    /// <summary>
    /// The display thread starts before any worker, so no counter change is missed. DoEvents paints
    /// the labels before fragCheck starts its threads and returns.
    /// </summary>
    private void RecordValidation_Shown(object sender, EventArgs e)
    {
      infoLabel.Text = "Fragmented Record Count: 0";

      Thread displayThread = new Thread(new ThreadStart(DisplayThread));
      displayThread.IsBackground = true;
      displayThread.Start();

      mainLabel.Text = "Validation Progress - 1 of 6 - Fragmentation";
      mainProgress.Maximum = 6;
      mainProgress.Value = 0;

      Application.DoEvents();

      step = 0;
      fragCheck();
    }

    /// <summary>
    /// The addition is marshalled to the UI thread with Invoke, so every write to recCount happens
    /// there, and the lock also serializes callers. If Invoke throws, the increment is dropped.
    /// </summary>
    private void AddToRecCount(int count)
    {
      lock (recCountLock)
      {
        try
        {
          if (this.InvokeRequired)
            this.Invoke((MethodInvoker)(() => { this.recCount += count; }));
          else
            this.recCount += count;
        }
        catch (Exception)
        {

        }
      }
    }

    /// <summary>
    /// Same pattern as AddToRecCount, for the total of examined records that becomes
    /// recProgress.Value.
    /// </summary>
    private void AddToCheckedCount(int count)
    {
      lock (checkedCountLock)
      {
        try
        {
          if (this.InvokeRequired)
            this.Invoke((MethodInvoker)(() => { this.checkedCount += count; }));
          else
            this.checkedCount += count;
        }
        catch (Exception)
        {

        }
      }
    }

    /// <summary>
    /// Same pattern, for the orphaned-record total shown in infoLabel.
    /// </summary>
    private void AddToIssueCount(int count)
    {
      lock (issueCountLock)
      {
        try
        {
          if (this.InvokeRequired)
            this.Invoke((MethodInvoker)(() => { this.issueCount += count; }));
          else
            this.issueCount += count;
        }
        catch (Exception)
        {

        }
      }
    }

    /// <summary>
    /// Same pattern, for the deletions done by FixSet.
    /// </summary>
    private void AddToFixedCount(int count)
    {
      lock (fixedCountLock)
      {
        try
        {
          if (this.InvokeRequired)
            this.Invoke((MethodInvoker)(() => { this.fixedCount += count; }));
          else
            this.fixedCount += count;
        }
        catch (Exception)
        {

        }
      }
    }

    /// <summary>
    /// Runs on the calling worker thread. Because of the lock, only one caller sees doneCount equal
    /// waitFor, and FinishStep runs on that worker while it still holds the lock. For example,
    /// fragCheck sets waitFor to 52, so the 52nd call starts FinishStep.
    /// </summary>
    private void AddToDoneCount(int count)
    {
      lock (doneCountLock)
      {
        doneCount += count;

        if (doneCount == waitFor)
        {
          FinishStep();
        }
      }
    }

    /// <summary>
    /// Loops until stop is set, sleeping 250 ms per pass and updating controls only through Invoke.
    /// Any exception in a pass is swallowed and the loop continues.
    /// </summary>
    private void DisplayThread()
    {
      while (!stop)
      {
        try
        {
          if (curRec != recCount || curChecked != checkedCount)
          {
            if (curRec != recCount)
            {
              curRec = recCount;

              // Maximum is raised before Value in the same pass, so the checked count does not get
              // ahead of the bar's range.
              this.Invoke((MethodInvoker)(() => { this.recProgress.Maximum = recCount; }));
            }

            if (curChecked != checkedCount)
            {
              curChecked = checkedCount;

              this.Invoke((MethodInvoker)(() => { this.recProgress.Value = checkedCount; }));
            }

            this.Invoke((MethodInvoker)(() => { this.recLabel.Text = "Checked " + curChecked + " of " + curRec + " Records"; }));
          }

          if (curIssue != issueCount)
          {
            curIssue = issueCount;

            // Keeps the text up to and including the character after the colon, then appends the
            // count, so "Fragmented Record Count: 0" becomes "Fragmented Record Count: 7".
            this.Invoke((MethodInvoker)(() => { this.infoLabel.Text = this.infoLabel.Text.Substring(0, infoLabel.Text.IndexOf(':') + 2) + curIssue; }));
          }

          if (curFixed != fixedCount)
          {
            curFixed = fixedCount;

            this.Invoke((MethodInvoker)(() =>
            {
              this.inputProgress.Value = curFixed;
              this.inputProgLabel.Text = "Deleted Record " + curFixed.ToString() + " of " + recIssues.Count.ToString();
            }));

            // After the last deletion, clear empties recIssues, which releases the wait loop in
            // FinishFragmentation.
            if (curFixed == recIssues.Count)
            {
              if (this.InvokeRequired)
              {
                this.Invoke((MethodInvoker)(() =>
                {
                  clear();
                }));
              }
              else
              {
                clear();
              }
            }
          }

          Thread.Sleep(250);
        }
        catch (Exception)
        {

        }
      }
    }

    /// <summary>
    /// Runs on the last worker thread to finish, inside AddToDoneCount's lock.
    /// </summary>
    private void FinishStep()
    {
      switch (this.step)
      {
        // Fragmentation Step Finish
        case 0:
          // Blocks until the user answers and, when fixing, until the deletions finish and the form
          // is reset. The step advance below therefore waits for the reply and the deletions.
          FinishFragmentation("Found " + recIssues.Count.ToString() + " fragmented records. Due to the nature of fragmented records they can only be fixed by deletion, how would you like to proceed?",
            "Fragmented");
          
          // Runs after FinishFragmentation returns, so the main bar advances to step 2 only once
          // the user has answered and any deletions are done.
          this.Invoke((MethodInvoker)(() =>
          {
            mainProgress.Value = mainProgress.Value + 1;
            mainLabel.Text = "Validation Progress - 2 of 6 - Duplication";
            infoLabel.Text = "Duplicated Record Count: 0";
          }));
          step = 1;

          Application.DoEvents();
          break;
      }
    }

    /// <summary>
    /// Each row names the table to scan [0], the table that must contain the key [1], and the key
    /// column [2]. A five-element row adds a filter column and value for the scanned table. A
    /// four-element row names the column in table [1] that is compared with [2].
    /// </summary>
    private void fragCheck()
    {
      string[][] queries = {
        new string[]{ "Activity", "Unit", "ActivityID" },
        new string[]{ "ChannelAPlayList", "Unit", "PlayListID" },
        new string[]{ "ChannelAPlayList1", "Unit", "PlayListID" },
        new string[]{ "ChannelAPlayList2", "Unit", "PlayListID" },
        new string[]{ "ChannelAPlayList3", "Unit", "PlayListID" },
        new string[]{ "ChannelAPlayList4", "Unit", "PlayListID" },
        new string[]{ "ChannelAPlaySchedule", "Unit", "PlayScheduleID" },
        new string[]{ "ChannelBPlayList", "Unit", "PlayListID" },
        new string[]{ "ChannelBPlayList1", "Unit", "PlayListID" },
        new string[]{ "ChannelBPlayList2", "Unit", "PlayListID" },
        new string[]{ "ChannelBPlayList3", "Unit", "PlayListID" },
        new string[]{ "ChannelBPlayList4", "Unit", "PlayListID" },
        new string[]{ "ChannelBPlaySchedule", "Unit", "PlayScheduleID" },
        new string[]{ "Customer", "Unit", "CustomerID" },
        new string[]{ "Library", "Unit", "LibraryID" },
        new string[]{ "Notes", "Unit", "NotesID"  },
        new string[]{ "Proxy", "Unit", "SerialNo", "Type", "CUSTOMER" },
        new string[]{ "UnitExtended", "Unit", "SerialNo"  },
        new string[]{ "iLinkFirmware", "Unit", "UnitID", "SerialNo" },
        new string[]{ "iStream", "Unit", "SerialNo", "Type", "CUSTOMER" },
        
        new string[]{ "LoadChannelAPlayList", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelAPlayList1", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelAPlayList2", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelAPlayList3", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelAPlayList4", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelAPlaySchedule", "LoadUnit", "LoadPlayScheduleID" },
        new string[]{ "LoadChannelBPlayList", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelBPlayList1", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelBPlayList2", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelBPlayList3", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelBPlayList4", "LoadUnit", "LoadPlayListID" },
        new string[]{ "LoadChannelBPlaySchedule", "LoadUnit", "LoadPlayScheduleID" },
        new string[]{ "LoadSchedule", "LoadUnit", "LoadScheduleID" },
        new string[]{ "LoadLibrary", "LoadUnit", "LoadLibraryID" },
        new string[]{ "Proxy", "LoadUnit", "SerialNo", "Type", "LOAD" },
        new string[]{ "iStream", "LoadUnit", "SerialNo", "Type", "LOAD" },
        
        new string[]{ "ConnectBackChannelAPlayList", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelAPlayList1", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelAPlayList2", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelAPlayList3", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelAPlayList4", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelAPlaySchedule", "ConnectBackUnit", "ConnectBackPlayScheduleID" },
        new string[]{ "ConnectBackChannelBPlayList", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelBPlayList1", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelBPlayList2", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelBPlayList3", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelBPlayList4", "ConnectBackUnit", "ConnectBackPlayListID" },
        new string[]{ "ConnectBackChannelBPlaySchedule", "ConnectBackUnit", "ConnectBackPlayScheduleID" },
        new string[]{ "ConnectBackSchedule", "ConnectBackUnit", "ConnectBackScheduleID" },
        new string[]{ "ConnectBackLibrary", "ConnectBackUnit", "ConnectBackLibraryID" },
        new string[]{ "Proxy", "ConnectBackUnit", "SerialNo", "Type", "CONNECTBACK" },
        new string[]{ "iStream", "ConnectBackUnit", "SerialNo", "Type", "CONNECTBACK" },
      };

      // Set before any thread starts, so AddToDoneCount never compares against an old target. The
      // list here holds 52 rows.
      waitFor = queries.Length;
      
      foreach(string[] qry in queries)
      {
        Thread chkThread = new Thread(new ParameterizedThreadStart(FragRecCheck));
        chkThread.IsBackground = true;
        chkThread.Start(qry);
      }
    }

    private void FragRecCheck(object obj)
    {
      string[] qryObj = (string[])obj;

      if (!stop)
      {
        // Table and column names are concatenated inside brackets, and only filter values are
        // passed as parameters. For example, the Proxy CUSTOMER row becomes SELECT DISTINCT
        // [SerialNo] FROM [Proxy] WHERE [Type] = @Type, with @Type set to "CUSTOMER".
        string query = "SELECT DISTINCT [" + qryObj[2] + "] FROM [" + qryObj[0] + "]";
        Dictionary<string, object> queryParms = new Dictionary<string, object>();

        if (qryObj.Length == 5)
        {
          query += " WHERE [" + qryObj[3] + "] = @" + qryObj[3];
          queryParms.Add("@" + qryObj[3], qryObj[4]);
        }

        List<Dictionary<string, object>> records = SQLAccess.TALVONIAStudioDatabase.RunQueryExtended(
            query, logclass.Database, queryParms, true) as List<Dictionary<string, object>>;

        AddToRecCount(records.Count);

        foreach (Dictionary<string, object> record in records)
        {
          if (!stop)
          {
            // The iLinkFirmware row gives SELECT * FROM [Unit] WHERE [SerialNo] = @UnitID, bound
            // to the record's UnitID. Five-element rows compare column [2] directly.
            query = "SELECT * FROM [" + qryObj[1] + "] WHERE [" + (qryObj.Length == 4 ? qryObj[3] : qryObj[2]) + "] = @" + qryObj[2];
            queryParms = new Dictionary<string, object>();

            queryParms.Add("@" + qryObj[2], record[qryObj[2]]);

            List<Dictionary<string, object>> results = SQLAccess.TALVONIAStudioDatabase.RunQueryExtended(
                query, logclass.Database, queryParms, true) as List<Dictionary<string, object>>;

            // No matching unit row means the key is orphaned. The DELETE is queued rather than
            // run, reusing the parameter dictionary that already holds the key value.
            if (results.Count == 0)
            {
              // A: Delete Entry from [qryObj[0]] Table
              query = "DELETE FROM [" + qryObj[0] + "] WHERE [" + qryObj[2] + "] = @" + qryObj[2];

              // The same filter is added so only the rows of that type are removed. For example,
              // Proxy rows of type CUSTOMER are removed, not those of type LOAD.
              if (qryObj.Length == 5)
              {
                query += " AND [" + qryObj[3] + "] = @" + qryObj[3];
                queryParms.Add("@" + qryObj[3], qryObj[4]);
              }

              List<object[]> issues = this.recIssues;
              lock (issues)
              {
                issues.Add(new object[] { query, queryParms });
              }

              AddToIssueCount(1);
            }

            // Every examined record is counted, orphaned or not.
            AddToCheckedCount(1);
          }
        }
      }

      // Reached even when stop was set, so every started worker is counted toward waitFor.
      AddToDoneCount(1);
    }

    /// <summary>
    /// Runs on a worker thread and blocks it by polling. With no issues it only resets the form. A
    /// confirmed cancel also resets it, and a declined cancel is treated as Fix.
    /// </summary>
    private void FinishFragmentation(string text, string type)
    {
      if (recIssues.Count > 0)
      {
        this.Invoke((MethodInvoker)(() =>
        {
          inputText.Text = text;

          inputPanel.Visible = true;

          inputProgress.Maximum = recIssues.Count;
        }));

        // The buttons set inputReply on the UI thread, and this loop checks it every 250 ms.
        // Setting stop also ends the wait.
        while (inputReply == "" && !stop)
        {
          Thread.Sleep(250);
        }

        if (inputReply == "cancel")
        {
          // This prompt is shown from the worker thread, not through Invoke.
          DialogResult dialogResult = MessageBox.Show("Are you sure you don't want to fix these issues? You will have to restart the entire process if you change your mind later...", 
            "Fix Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
          if (dialogResult == DialogResult.Yes)
            {
            this.Invoke((MethodInvoker)(() =>
            {
              clear();
            }));
          }
          else
          {
            inputReply = "fix";
          }
        }

        if (inputReply == "fix")
        {
          // Deletions are split into batches of 500, and the last batch takes the remainder. For
          // example, 1200 rows gives 2 threads with lastRows 200, so batches of 500 and 700. For
          // 300 rows, there is 1 thread with lastRows -200, and Take(300) takes all of them.
          int rowCount = recIssues.Count;
          int numThreads = Math.Max(1, rowCount / 500);
          int lastRows = rowCount - (numThreads * 500);

          for (int i = 0; i < numThreads; i++)
          {
            Thread chkThread = new Thread(new ParameterizedThreadStart(FixSet));
            chkThread.IsBackground = true;
            chkThread.Start(recIssues.Skip(i * 500).Take((i == numThreads - 1 ? 500 + lastRows : 500)).ToList());
          }

          // Waits until the display thread has reset the form after the last deletion.
          while (recIssues.Count > 0 && !stop)
          {
            Thread.Sleep(250);
          }
        }
      }
      else
      {
        this.Invoke((MethodInvoker)(() =>
        {
          clear();
        }));
      }
    }

    /// <summary>
    /// Runs each queued DELETE with its parameters and counts each one. The display thread shows
    /// the progress and calls clear after the last deletion.
    /// </summary>
    private void FixSet(object obj)
    {
      List<object[]> rows = (List<object[]>)obj;

      foreach (object[] row in rows)
      {
        SQLAccess.TALVONIAStudioDatabase.RunQueryExtended((string)row[0], logclass.Database, (Dictionary<string,object>)row[1], false);
        AddToFixedCount(1);
      }
    }

    /// <summary>
    /// Sets control properties, so callers run it on the UI thread. It replaces recIssues and every
    /// lock object with new instances and zeroes all counters and waitFor, so the next step starts
    /// from zero.
    /// </summary>
    private void clear()
    {
      inputReply = "";

      inputText.Text = "";

      inputProgLabel.Text = "";
      infoLabel.Text = "";
      recLabel.Text = "";

      inputProgress.Value = 0;
      recProgress.Value = 0;
      
      inputFixButton.Enabled = true;
      inputCancelButton.Enabled = true;

      inputPanel.Visible = false;

      recIssues = new List<object[]>();

      curRec = 0;
      recCount = 0;
      recCountLock = new object();

      curChecked = 0;
      checkedCount = 0;
      checkedCountLock = new object();

      curIssue = 0;
      issueCount = 0;
      issueCountLock = new object();

      curFixed = 0;
      fixedCount = 0;
      fixedCountLock = new object();

      waitFor = 0;

      doneCount = 0;
      doneCountLock = new object();

      Application.DoEvents();
    }

    /// <summary>
    /// Both buttons are disabled so only one reply is given. clear enables them again.
    /// </summary>
    private void inputFixButton_Click(object sender, EventArgs e)
    {
      inputFixButton.Enabled = false;
      inputCancelButton.Enabled = false;

      inputReply = "fix";
    }

    private void inputCancelButton_Click(object sender, EventArgs e)
    {
      inputFixButton.Enabled = false;
      inputCancelButton.Enabled = false;

      inputReply = "cancel";
    }
  }
}
