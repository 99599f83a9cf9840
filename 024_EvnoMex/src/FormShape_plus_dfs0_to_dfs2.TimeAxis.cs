/*
 * Keeps the time axis of the output dfs2 file in step with the form's start date, end date and
 * time-step controls. The time-step handlers reject a zero step and then call ComputeTimeAxis.
 * ComputeTimeAxis parses the start and end, turns the step into seconds, derives the step count
 * and, when asked, fills the array of times. The dfs0 button copies the loaded dfs0 file's first
 * time, last time and step into the controls, with _okChanging set to true while the dates are
 * copied.
 */
using DotSpatial.Data;
using DotSpatial.Topology;
using System;
using System.Windows.Forms;

namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2 : Form
    {
        private void numericUpDown_TSmm_ValueChanged(object sender, EventArgs e)
        {
            // Total step in seconds; for example 1 h 30 min 0 s gives (0*24+1)*60+30 = 90, then
            // 90*60+0 = 5400.
            long ll = ((long)numericUpDown_TSday.Value * 24 + (long)numericUpDown_TShh.Value) * 60 + (long)numericUpDown_TSmm.Value; ll = ll * 60 + (long)numericUpDown_TSss.Value;
            // Forces the step to at least one second so the division in ComputeTimeAxis never uses
            // a zero step.
            if (ll == 0) numericUpDown_TSss.Value = 1;
            ComputeTimeAxis(false);
        }

        private void numericUpDown_TSss_ValueChanged(object sender, EventArgs e)
        {
            long ll = ((long)numericUpDown_TSday.Value * 24 + (long)numericUpDown_TShh.Value) * 60 + (long)numericUpDown_TSmm.Value; ll = ll * 60 + (long)numericUpDown_TSss.Value;
            if (ll == 0) numericUpDown_TSss.Value = 1;
            ComputeTimeAxis(false);
        }

        void CheckDS()
        {
            // Passes year, month and day through Math0D.CheckDayOfMonth and writes the result back
            // to the day control.
            numericUpDown_DSdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DSyyyy.Value, (int)numericUpDown_DSmo.Value, (int)numericUpDown_DSdd.Value);
        }

        void CheckDE()
        {
            numericUpDown_DEdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DEyyyy.Value, (int)numericUpDown_DEmo.Value, (int)numericUpDown_DEdd.Value);
        }

        /// <summary>
        /// Computes number of time steps and interval and optionally populates T-axis
        /// </summary>
        string ComputeTimeAxis(bool okT)
        {
            string msg = "";
            // DateTime.Parse throws for a date not in the calendar, such as day 31 in a 30-day
            // month.
            DateTime dStart = DateTime.Parse(
                    numericUpDown_DSyyyy.Value.ToString("0000") + "-" + numericUpDown_DSmo.Value.ToString("00") + "-" + numericUpDown_DSdd.Value.ToString("00") + " " +
                    numericUpDown_DShh.Value.ToString("00") + ":" + numericUpDown_DSmm.Value.ToString("00") + ":" + numericUpDown_DSss.Value.ToString("00"));
            DateTime dEnd = DateTime.Parse(
                numericUpDown_DEyyyy.Value.ToString("0000") + "-" + numericUpDown_DEmo.Value.ToString("00") + "-" + numericUpDown_DEdd.Value.ToString("00") + " " +
                numericUpDown_DEhh.Value.ToString("00") + ":" + numericUpDown_DEmm.Value.ToString("00") + ":" + numericUpDown_DEss.Value.ToString("00"));
            _dfs2FileOut.dT = (((double)numericUpDown_TSday.Value * 24.0 + (double)numericUpDown_TShh.Value) * 60.0 + (double)numericUpDown_TSmm.Value) * 60.0 +
                (double)numericUpDown_TSss.Value;
            // Counts both ends and rounds up; for example a one-hour period with a 1500 s step
            // gives ceiling(2.4)+1 = 4 times, the last at 4500 s, past the end.
            _dfs2FileOut.nT = (int)Math.Ceiling(dEnd.Subtract(dStart).TotalSeconds / _dfs2FileOut.dT) + 1;
            textBox_NoTimeSteps.Text = _dfs2FileOut.nT.ToString("0");
            if (okT)
            {
                try
                {
                    // A very large nT can make this allocation fail, and the catch takes any
                    // exception.
                    _dfs2FileOut.T = new DateTime[_dfs2FileOut.nT];
                    _dfs2FileOut.T[0] = dStart;
                    // Each time is the previous one plus dT, so T[k] = dStart + k*dT.
                    for (int k = 1; k < _dfs2FileOut.nT; k++) _dfs2FileOut.T[k] = _dfs2FileOut.T[k - 1].AddSeconds(_dfs2FileOut.dT);
                }
                catch
                {
                    msg = "The number of time steps = " + _dfs2FileOut.nT.ToString("0") + " is too high.";
                    MessageBox.Show(msg + Environment.NewLine + "Please reduce the period or increase the time step.",
                        "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Falls back to a two-step axis of start and end, and the non-empty msg is
                    // returned to the caller.
                    _dfs2FileOut.nT = 2;
                    _dfs2FileOut.T = new DateTime[_dfs2FileOut.nT];
                    _dfs2FileOut.T[0] = dStart;
                    _dfs2FileOut.T[1] = dEnd;
                }
            }
            return msg;
        }

        private void button_TimeFromDfs0_Click(object sender, EventArgs e)
        {
            // Does nothing unless _fs is set and the dfs0 header is loaded with at least one time
            // step.
            if (_fs == null) return;
            if (_dfs0FileIn.OkHeader == false || _dfs0FileIn.nT < 1) return;
            _okChanging = true;
            numericUpDown_DSyyyy.Value = _dfs0FileIn.T[0].Year;
            numericUpDown_DSmo.Value = _dfs0FileIn.T[0].Month;
            numericUpDown_DSdd.Value = _dfs0FileIn.T[0].Day;
            numericUpDown_DShh.Value = _dfs0FileIn.T[0].Hour;
            numericUpDown_DSmm.Value = _dfs0FileIn.T[0].Minute;
            numericUpDown_DSss.Value = _dfs0FileIn.T[0].Second;
            int k = _dfs0FileIn.nT - 1;
            numericUpDown_DEyyyy.Value = _dfs0FileIn.T[k].Year;
            numericUpDown_DEmo.Value = _dfs0FileIn.T[k].Month;
            numericUpDown_DEdd.Value = _dfs0FileIn.T[k].Day;
            numericUpDown_DEhh.Value = _dfs0FileIn.T[k].Hour;
            numericUpDown_DEmm.Value = _dfs0FileIn.T[k].Minute;
            numericUpDown_DEss.Value = _dfs0FileIn.T[k].Second;
            _okChanging = false;
            CheckDS();
            CheckDE();
            // Uses the new dates but still the old step; setting the step controls below may raise
            // the minute and second handlers, which recompute.
            ComputeTimeAxis(false);
            // Splits dT into whole days, hours and minutes; for example 90061 s gives 1 day, 3661
            // s left, then 1 h, 61 s left, then 1 min, 1 s left.
            numericUpDown_TSday.Value = (int)(_dfs0FileIn.dT / 86400.0);
            double rem = _dfs0FileIn.dT - (double)numericUpDown_TSday.Value * 86400.0;
            numericUpDown_TShh.Value = (int)(rem / 3600.0);
            rem -= (double)numericUpDown_TShh.Value * 3600.0;
            numericUpDown_TSmm.Value = (int)(rem / 60.0);
            rem -= (double)numericUpDown_TSmm.Value * 60.0;
            // Rounding handles any fractional seconds left in the remainder.
            numericUpDown_TSss.Value = (int)Math.Round(rem);
        }
    }
}
