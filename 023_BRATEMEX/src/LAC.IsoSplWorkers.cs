/*
 * Runs two calculations, CalcCoverBGW and CalcSPL_BGW, on BackgroundWorker threads and handles
 * their progress and completion on the form, plus a third worker that copies box settings into the
 * calc arrays. Each DoWork handler marks the run cancelled when its calculation returns false.
 * Each completion handler first logs any error to Error.log. It then either restarts its worker,
 * when cancelled with the matching restart flag set, or records success in bDataISO or bDataSPL
 * and resets the progress controls. A finished SPL run calls StartFRcalc.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using System.Security;
using EQGraphControl2;

namespace BRATEMEX
{
  public partial class LAC : Form
  {
    #region BGW_Calcs

    /// <summary>
    /// A false return from CalcCoverBGW sets e.Cancel, which reaches the completion handler as
    /// e.Cancelled.
    /// </summary>
    private void bgWorkerIso_DoWork(object sender, DoWorkEventArgs e)
    {
      if (CalcCoverBGW() == false)
        e.Cancel = true;
    }

    private void bgWorkerIso_RunWorkerCompleted(
        object sender, RunWorkerCompletedEventArgs e)
    {
      // On error the handler shows and logs the exception, then returns without calling CalcFR or
      // touching bDataISO or the progress controls.
      if (e.Error != null)
      {
        MessageBox.Show("BGW ISO ERROR: " + e.Error.Message);
        string exePath = Application.StartupPath;
        // The log file sits in the application's startup folder and is appended to, not
        // overwritten.
        exePath += @"\Error.log";
        if (1 != null)
        {
          string sMessage;
          sMessage = "BGW ISO ERROR" + "\n";

          sMessage += "Exception Name: " + e.Error.GetType().Name + "\n";

          sMessage += "Message: " + e.Error.Message + "\n";

          sMessage += "Call Stack: " + e.Error.StackTrace + "\n";

          sMessage += "Source: ";
          if (e.Error.Source == null)
            sMessage += "null\n";
          else
            sMessage += e.Error.Source + "\n";

          sMessage += "Method: ";
          if (e.Error.TargetSite == null)
            sMessage += "null\n";
          else
            sMessage += e.Error.TargetSite.Name + "\n";

          // Any failure while writing the log is swallowed, so logging cannot raise a second error
          // from this handler.
          try
          {
            StreamWriter f = new StreamWriter(exePath, true);
            f.WriteLine(DateTime.Now.ToString());
            f.WriteLine(sMessage);
            f.Close();
          }
          catch (Exception) { }
        }

        return;
      }

      // CalcFR runs on every non-error completion, before the restart check, so it also runs for
      // cancelled runs.
      CalcFR();
      // A cancel with restartWorkerIso set clears the flag and starts a new run. bDataISO keeps
      // its old value until that run completes.
      if (e.Cancelled && restartWorkerIso)
      {
        lblProgress.Text = "Progress:";
        lblProgress.Refresh();
        pbProgress.Value = 0;
        restartWorkerIso = false;
        bgWorkerIso.RunWorkerAsync();
        return;
      }
      // bDataISO becomes true only for a run that finished without cancellation.
      bDataISO = (e.Cancelled != true);
      lblProgress.Text = "Progress:";
      lblProgress.Refresh();
      pbProgress.Value = 0;
      panelText.Refresh();
    }

    private void bgWorkerIso_ProgressChanged(
      object sender, ProgressChangedEventArgs e)
    {
      UpdateProgressBar(e);
    }

    private void bgWorkerSPL_DoWork(object sender, DoWorkEventArgs e)
    {
      if (CalcSPL_BGW() == false)
        e.Cancel = true;
    }

    private void bgWorkerSPL_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      UpdateProgressBar(e);
    }

    /// <summary>
    /// Both workers share this, so they report through the same label and bar.
    /// </summary>
    private void UpdateProgressBar(ProgressChangedEventArgs e)
    {
      int percentage = e.ProgressPercentage;
      // Values above 100 are capped, so a report of 130 shows "Progress: 100 %" and sets the bar
      // to 100.
      if (percentage > 100) percentage = 100;

      lblProgress.Text
          = "Progress: " + percentage.ToString() + " %";

      pbProgress.Value = percentage;
    }

    private void bgWorkerSPL_RunWorkerCompleted(
        Object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        MessageBox.Show("BGW ERROR: " + e.Error.Message);
        string exePath = Application.StartupPath;
        exePath += @"\Error.log";
        if (1 != null)
        {
          string sMessage;
          sMessage = "BGW SPL ERROR\n";

          sMessage += "Exception Name: " + e.Error.GetType().Name + "\n";

          sMessage += "Message: " + e.Error.Message + "\n";

          sMessage += "Call Stack: " + e.Error.StackTrace + "\n";

          sMessage += "Source: ";
          if (e.Error.Source == null)
            sMessage += "null\n";
          else
            sMessage += e.Error.Source + "\n";

          sMessage += "Method: ";
          if (e.Error.TargetSite == null)
            sMessage += "null\n";
          else
            sMessage += e.Error.TargetSite.Name + "\n";

          try
          {
            StreamWriter f = new StreamWriter(exePath, true);
            f.WriteLine(DateTime.Now.ToString());
            f.WriteLine(sMessage);
            f.Close();
          }
          catch (Exception) { }
        }

        return;
      }

      // This mirrors the ISO restart path, but here no FR step runs first. StartFRcalc runs only
      // after a run that is not restarted.
      if (e.Cancelled && restartWorkerSPL)
      {
        lblProgress.Text = "Progress:";
        pbProgress.Value = 0;
        restartWorkerSPL = false;
        bgWorkerSPL.RunWorkerAsync();
        return;
      }

      bDataSPL = (e.Cancelled != true);

      // StartFRcalc runs whether or not the run was cancelled.
      StartFRcalc();
      lblProgress.Text = "Progress:";
      lblProgress.Refresh();
      pbProgress.Value = 0;
      panelRoom.Refresh();
      panelText.Refresh();

    }

    private void bgWorkerIPC_DoWork(object sender, DoWorkEventArgs e)
    {
      // Without _bdat there are no attenuation or delay values, so nothing is copied and
      // NumBoxChange is not called.
      if (_bdat == null) // this is for error condition
        return;

      // setup calc for <NumberOfBoxes> boxes
      NumberOfBoxesCalc = NumberOfBoxes;
      SA1Calc = SA1;
      // Copies 24 entries per array, so each source and destination array must hold at least 24
      // elements.
      for (int l = 0; l < 24; l++)
      {
        BoxSelCalc[l] = BoxSelSet[l];
        BoxAngCalc[l] = SA_Arr[l];
        BoxAttCalc[l] = _bdat.Att[l];
        BoxDelCalc[l] = _bdat.Del[l];
      }
      // Called only after the calc arrays and counts are filled, so it sees the copied values.
      NumBoxChange(tbBoxNumA);
    }
    #endregion //BGW_Calcs
    #region Shared

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Components are released only on an explicit dispose, not when called from a finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion //Shared
  }
}
