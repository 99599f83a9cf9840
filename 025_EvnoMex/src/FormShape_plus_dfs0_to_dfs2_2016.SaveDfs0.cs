using System;
using System.IO;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    // SaveDfs0ValuesToDfs0 as the 2016 edition calls it; no part of this class held it. The same
    // member of FormShape_plus_dfs0_to_dfs2 (024), unchanged.
    public partial class FormShape_plus_dfs0_to_dfs2_2016 : Form
    {
        /// <summary>
        /// Saves dfs0 obtained time-series to dfs0 file.
        /// </summary>
        /// <param name="rootName">File name without suffix</param>
        /// <param name="valuesDfs0">Time-series values</param>
        /// <param name="NoData0">No_Data_Value of input file</param>
        /// <param name="kP">Index of total number of output files</param>
        private bool SaveDfs0ValuesToDfs0(string rootName, float[,] valuesDfs0, float NoData0, int kP)
        {
            _dfs0FileOut.FileName = rootName + ".dfs0";
            _dfs0FileOut.FilePath = _dfs2FileOut.FilePath;  //equal to .dfs2 file
            string absolutePath = Path.Combine(_dfs0FileOut.FilePath, _dfs0FileOut.FileName);
            string line = "Writing " + _dfs0FileOut.FileName + " ...";
            _logfile.WriteLine(line);
            toolStripStatusLabel1.Text = line;
            Application.DoEvents();

            _dfs0FileOut.nT = _dfs2FileOut.nT;
            _dfs0FileOut.T0 = 0;
            // The time axis is copied from the output grid file, so the saved series has the same
            // nT, start and step as the grid.
            _dfs0FileOut.T = _dfs2FileOut.T;
            _dfs0FileOut.TUnit = eumUnit.eumUsec;
            _dfs0FileOut.dT = _dfs2FileOut.dT;
            _dfs0FileOut.TType = TimeAxisType.CalendarEquidistant;
            float coeff = 1.0f;
            // With SI conversion, one factor taken from the unit of item 0 is applied to every
            // item. If ConvertToBase returned 0.001, coeff would be 1000.
            if (checkBox_ConvertUnitsSI.Checked) coeff = 1.0f / Convert.ToSingle(eumUtil.ConvertToBase(_dfs0FileOut.QuantityI[0].Unit, 1.0));  //ToSI

            if (_dfs0FileOut.CreateEmptyFile(rootName, "Shape_plus_dfs0_to_dfs2", 1, true))
            {
                _dfs0FileOut.OkDouble = false;
                _dfs0FileOut.OkValues = true;
                _dfs0FileOut.Values = new float[_dfs0FileOut.nI, _dfs0FileOut.nT];
                for (int i = 0; i < _dfs0FileOut.nI; i++)
                {
                    for (int it = 0; it < _dfs0FileOut.nT; it++)
                    {
                        // No-data cells are not scaled. They are written as this file's own
                        // no-data value instead of NoData0.
                        _dfs0FileOut.Values[i, it] = valuesDfs0[i, it] != NoData0 ? valuesDfs0[i, it] * coeff : _dfs0FileOut.NoDataValue;
                    }
                    _MHtml.graphTitle1[i] += ", " + _dfs0FileOut.FileName;
                    // kP picks one of the two series slots allocated per graph, so it must be 0 or
                    // 1. The item number stored for the plots is 1-based.
                    _MHtml.graphSimFile[i][kP] = RelativePath.FindRelativePathDHI(_MHtml.pathHtmlFiles, absolutePath, true);
                    _MHtml.graphSimItem[i][kP] = i + 1;
                }

                _dfs0FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _dfs0FileOut.nI, _nMaxFree);

                _dfs0FileOut.Close();
                return true;
            }
            else
            {
                _logfile.WriteLine("  not created.");
                return false;
            }
        }
    }
}
