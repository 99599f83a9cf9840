/*
 * Keeps the form's start date-time, end date-time and time-step pickers consistent, and turns them
 * into the output time axis held in _dfs2FileOut: the step in seconds, the step count and, on
 * request, the array of timestamps. The seconds handlers keep the start seconds from passing the
 * end seconds when every other field matches. The step handlers stop a zero step by setting a
 * field to 1. The handlers call ComputeTimeAxis(false) to refresh the displayed step count. The
 * import button copies the first and last timestamps and the step from the loaded dfs0 input, with
 * _okChanging raised so the seconds handlers do nothing while the start and end fields are half
 * written.
 */
using System;
using System.Windows.Forms;

using DHI.Generic.MikeZero.DFS;
using DotSpatial.Data;
using DotSpatial.Topology;

using EvnoMex;
namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2_2016 : Form
    {

        /// <summary>
        /// When only the seconds differ, start seconds above end seconds are lowered to the end
        /// value. For example, with both at 12:00, start 50 and end 30 makes the start 30. That
        /// assignment raises this handler again, which then finds the values equal.
        /// </summary>
        private void numericUpDown_DSss_ValueChanged(object sender, EventArgs e)
        {
            // _okChanging is true during a bulk import, so the clamp and recomputation are skipped
            // rather than compared against partly updated end fields.
            if (!_okChanging)
            {
                // Check times for equality
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value &&
                    numericUpDown_DSdd.Value == numericUpDown_DEdd.Value &&
                    numericUpDown_DShh.Value == numericUpDown_DEhh.Value &&
                    numericUpDown_DSmm.Value == numericUpDown_DEmm.Value)
                    // seconds are not checked intentionally
                {
                    if (numericUpDown_DSss.Value > numericUpDown_DEss.Value)
                    {
                        numericUpDown_DSss.Value = numericUpDown_DEss.Value;
                    }
                }
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// Mirror of the start-seconds handler: here the end seconds are raised to the start value
        /// instead.
        /// </summary>
        private void numericUpDown_DEss_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                // Check times for equality
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value &&
                    numericUpDown_DSdd.Value == numericUpDown_DEdd.Value &&
                    numericUpDown_DShh.Value == numericUpDown_DEhh.Value &&
                    numericUpDown_DSmm.Value == numericUpDown_DEmm.Value)
                    // seconds are not checked intentionally
                {
                    if (numericUpDown_DSss.Value > numericUpDown_DEss.Value)
                    {
                        numericUpDown_DEss.Value = numericUpDown_DSss.Value;
                    }
                }
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// The whole step is turned into seconds. If all four fields are 0, the hour is set to 1,
        /// giving a 3600 s step. That assignment raises the hour handler, which also recomputes.
        /// </summary>
        private void numericUpDown_TSday_ValueChanged(object sender, EventArgs e)
        {
            long totSeconds = ((((long)numericUpDown_TSday.Value * 24 + (long)numericUpDown_TShh.Value) * 60
                + (long)numericUpDown_TSmm.Value) * 60 + (long)numericUpDown_TSss.Value);

            if (totSeconds == 0)
            {
                numericUpDown_TShh.Value = 1;          // one hour
            }
            ComputeTimeAxis(false);

        }

        /// <summary>
        /// A zero total here sets the minute to 1, giving a 60 s step.
        /// </summary>
        private void numericUpDown_TShh_ValueChanged(object sender, EventArgs e)
        {
            long totSeconds = ((((long)numericUpDown_TSday.Value * 24 + (long)numericUpDown_TShh.Value) * 60
                + (long)numericUpDown_TSmm.Value) * 60 + (long)numericUpDown_TSss.Value);

            if (totSeconds == 0)
            {
                numericUpDown_TSmm.Value = 1;          // one minute
            }
            ComputeTimeAxis(false);
        }

        private void numericUpDown_TSmm_ValueChanged(object sender, EventArgs e)
        {
            long totSeconds = ((((long)numericUpDown_TSday.Value * 24 + (long)numericUpDown_TShh.Value) * 60
                + (long)numericUpDown_TSmm.Value) * 60 + (long)numericUpDown_TSss.Value);

            if (totSeconds == 0)
            {
                numericUpDown_TSss.Value = 1;          //  one second
            }
            ComputeTimeAxis(false);
        }

        /// <summary>
        /// A zero total here puts the seconds field itself back to 1, so the step can never be left
        /// at 0 s.
        /// </summary>
        private void numericUpDown_TSss_ValueChanged(object sender, EventArgs e)
        {
            long totSeconds = ((((long)numericUpDown_TSday.Value * 24 + (long)numericUpDown_TShh.Value) * 60
                + (long)numericUpDown_TSmm.Value) * 60 + (long)numericUpDown_TSss.Value);

            if (totSeconds == 0)
            {
                numericUpDown_TSss.Value = 1;          //  one second
            }
            ComputeTimeAxis(false);
        }

        /// <summary>
        /// Passes the start year, month and day to Math0D.CheckDayOfMonth and writes whatever it
        /// returns back into the start day field.
        /// </summary>
        private void CheckDS()
        {
            // Fix day
            numericUpDown_DSdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DSyyyy.Value,
                  (int)numericUpDown_DSmo.Value, (int)numericUpDown_DSdd.Value);
        }

        private void CheckDE()
        {
            // Fix day
            numericUpDown_DEdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DEyyyy.Value,
                 (int)numericUpDown_DEmo.Value, (int)numericUpDown_DEdd.Value);
        }

        /// <summary>
        /// Builds both DateTimes by parsing "yyyy-MM-dd HH:mm:ss" text made from the pickers, and
        /// stores dT in seconds. The step count is then the span over dT, rounded up, plus 1.
        /// Example: a span of 100 s with dT 30 gives ceil(3.33) + 1 = 5 steps, so the last step can
        /// lie past the end. Returns an empty string on success, or the error text when the
        /// timestamp array cannot be built.
        /// </summary>
        private string ComputeTimeAxis(bool okT)
        {
            string msg = "";

            // Divide the interval into time steps
            DateTime ds = DateTime.Parse(numericUpDown_DSyyyy.Value.ToString("0000") + "-" +
                   numericUpDown_DSmo.Value.ToString("00") + "-" + numericUpDown_DSdd.Value.ToString("00") +
                   " " + numericUpDown_DShh.Value.ToString("00") + ":" + numericUpDown_DSmm.Value.ToString("00")
                   + ":" + numericUpDown_DSss.Value.ToString("00"));

            DateTime de = DateTime.Parse(numericUpDown_DEyyyy.Value.ToString("0000") + "-" +
                   numericUpDown_DEmo.Value.ToString("00") + "-" + numericUpDown_DEdd.Value.ToString("00") +
                   " " + numericUpDown_DEhh.Value.ToString("00") + ":" + numericUpDown_DEmm.Value.ToString("00")
                   + ":" + numericUpDown_DEss.Value.ToString("00"));

            // Set time step

            _dfs2FileOut.dT = (((double)numericUpDown_TSday.Value * 24 + (double)numericUpDown_TShh.Value) * 60
                      + (double)numericUpDown_TSmm.Value) * 60 + (double)numericUpDown_TSss.Value;    // dT in seconds

            _dfs2FileOut.nT = (int)Math.Ceiling(de.Subtract(ds).TotalSeconds / _dfs2FileOut.dT) + 1;

            textBox_NoTimeSteps.Text = _dfs2FileOut.nT.ToString("0");

            // The timestamp array is built only when okT is true. The handlers pass false and need
            // only the count for the text box.
            if (okT) // only if a TIME axis is required
            {
                try
                {
                    // A very large nT can fail at the allocation, or AddSeconds can pass
                    // DateTime.MaxValue. Either exception is caught below.
                    _dfs2FileOut.T = new DateTime[_dfs2FileOut.nT];
                    _dfs2FileOut.T[0] = ds;
                    for (int i = 1; i < _dfs2FileOut.nT; i++)
                        _dfs2FileOut.T[i] = _dfs2FileOut.T[i - 1].AddSeconds(_dfs2FileOut.dT);
                }
                catch
                {
                    msg = "The number of time steps = " + _dfs2FileOut.nT.ToString("0") + " is too high.";
                    MessageBox.Show(msg + Environment.NewLine + "Please reduce the period or increase the time step.",
                                    "Error Message",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Default to two steps
                    _dfs2FileOut.nT = 2;
                    // The fallback axis holds only the start and end instants, and dT is left
                    // unchanged.
                    _dfs2FileOut.T = new DateTime[_dfs2FileOut.nT];
                    _dfs2FileOut.T[0] = ds;
                    _dfs2FileOut.T[1] = de;
                }
            }
            return msg;
        }


        private void button_TimeFromDfs0_Click(object sender, EventArgs e)
        {
            // Runs only when _fs is not null, the dfs0 header has been read, and there is at least
            // one time step.
            if (_fs != null && _dfs0FileIn.OkHeader && _dfs0FileIn.nT > 0)
            {
                _okChanging = true;
                numericUpDown_DSyyyy.Value = _dfs0FileIn.T[0].Year;
                numericUpDown_DSmo.Value = _dfs0FileIn.T[0].Month;
                numericUpDown_DSdd.Value = _dfs0FileIn.T[0].Day;
                numericUpDown_DShh.Value = _dfs0FileIn.T[0].Hour;
                numericUpDown_DSmm.Value = _dfs0FileIn.T[0].Minute;
                numericUpDown_DSss.Value = _dfs0FileIn.T[0].Second;
                int it = _dfs0FileIn.nT - 1;
                numericUpDown_DEyyyy.Value = _dfs0FileIn.T[it].Year;
                numericUpDown_DEmo.Value = _dfs0FileIn.T[it].Month;
                numericUpDown_DEdd.Value = _dfs0FileIn.T[it].Day;
                numericUpDown_DEhh.Value = _dfs0FileIn.T[it].Hour;
                numericUpDown_DEmm.Value = _dfs0FileIn.T[it].Minute;
                numericUpDown_DEss.Value = _dfs0FileIn.T[it].Second;
                // The flag is cleared before the day checks and the recomputation, so later
                // changes go through normal handler logic.
                _okChanging = false;
                CheckDS();
                CheckDE();
                // Update date/times
                ComputeTimeAxis(false);
                // Set time step
                numericUpDown_TSday.Value = (int)(_dfs0FileIn.dT / 86400.0);
                // Splits the dfs0 step into days, hours, minutes and seconds. Example: 93784 s
                // gives 1 day, leaving 7384 s, then 2 h, leaving 184 s, then 3 min and 4 s. Each
                // assignment raises its step handler, which recomputes the step count.
                double toSeconds = _dfs0FileIn.dT - (double)numericUpDown_TSday.Value * 86400.0;
                numericUpDown_TShh.Value = (int)(toSeconds / 3600.0);
                toSeconds = toSeconds - (double)numericUpDown_TShh.Value * 3600.0;
                numericUpDown_TSmm.Value = (int)(toSeconds / 60.0);
                toSeconds = toSeconds - (double)numericUpDown_TSmm.Value * 60.0;
                // Any fraction left after the whole minutes is rounded to the nearest second.
                numericUpDown_TSss.Value = (int)Math.Round(toSeconds);
            }
        }

    }
}
