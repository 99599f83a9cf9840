/*
 * Event handlers for a form that takes a dfs0 time series and a dfs2 grid as inputs and sets up
 * the output dfs2 grid, the interpolation choice and a start/end time window. The file pickers
 * fill the _dfs0FileIn, _dfs2FileIn and _dfs2FileOut objects, remember their folders in
 * _currentRegistration.FilePath and the path combo boxes, and read headers. The output grid text
 * boxes write back into _dfs2FileOut and keep geographic and projected origins in step through
 * ProjOriginUpdate and GeoOriginUpdate. The shared _okChanging flag is set while code writes into
 * controls, so the TextChanged and ValueChanged handlers skip their parsing and do not feed back
 * into each other.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DHI.Projections;			//Please add a reference to Projections.dll
using DHI.Generic.MikeZero;		//Please add a reference to eum.NET.dll
using DHI.Generic.MikeZero.DFS;	//Please add a reference to dfs.NET.dll
using DotSpatial.Data;			//Please add a reference to DotSpatial.Data.dll + DotSpatial.Projections.dll + DotSpatial.Topology.dll
using EvnoMex;

namespace EvnoMex
{
	public partial class FormShape_plus_dfs0_to_dfs2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Loads the dfs0 header from the given filename rather than from a dialog result; the
		/// dialog fields set above it are only prepared. On success the item selector's range is
		/// set from the file's item count and the item description and unit are shown.
		/// </summary>
		private void button_Dfs0FileIn_Click(string filename)
		{
			// Raised while the controls are filled in, so handlers guarded by _okChanging ignore
			// these programmatic changes; it is cleared at the end.
			_okChanging=true;
			// The folder picked in the path combo box wins; FilePath[5] is only a fallback when no
			// folder is selected and the dialog has no folder yet.
			if ((comboBox_Dfs0PathIn.SelectedIndex >= 0) && (comboBox_Dfs0PathIn.Items.Count > 0)) 
			{
				openFileDialog_Dfs0FileIn.InitialDirectory = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
			} 
			else if (openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0 && (_currentRegistration.FilePath[5] != null)) 
			{
				openFileDialog_Dfs0FileIn.InitialDirectory =_currentRegistration.FilePath[5];
			}
			openFileDialog_Dfs0FileIn.FileName = textBox_Dfs0NameIn.Text.Length>0?textBox_Dfs0NameIn.Text:"*.dfs0";
			this.toolStripStatusLabel1.Text="Opening dfs0 file ...";
			openFileDialog_Dfs0FileIn.DefaultExt=".dfs0";

			if (System.IO.File.Exists(filename))
			{
				textBox_Dfs0NameIn.Text = Path.GetFileName(filename);
				String path = Path.GetDirectoryName(filename);
				_currentRegistration.FilePath[2] = path;
				UpdateInitialDir(path);
				_dfs0FileIn.FileName = textBox_Dfs0NameIn.Text;
				_dfs0FileIn.FilePath = path;
				_dfs0FileIn.ReadHeader(true);
				if(_dfs0FileIn.OkHeader)
				{
					// The item selector is 1-based, so its maximum equals the item count;
					// UpdateItem subtracts one to get the array index.
					numericUpDown_Dfs0ItemIn.Maximum = _dfs0FileIn.nI;
					UpdateItem();
					// Index 1 selects the dfs0 path combo box; 2 and 3 are used for the input and
					// output dfs2 boxes.
					updateComboBox_Path(path, 1);
					this.toolStripStatusLabel1.Text="Input dfs0 file read.";
					this.toolStripProgressBar1.Value = this.toolStripProgressBar1.Maximum;
				}
				else
				{
					this.toolStripStatusLabel1.Text="Input dfs0 file not read.";
				}
			}
			else
			{
				_logfile.WriteLine("Canceled. Input dfs0 file not entered.");
				// With no file to read, the earlier header is still treated as valid only when its
				// stored name and folder match, ignoring case, the name in the text box and the
				// folder selected in the combo box.
				_dfs0FileIn.OkHeader = _dfs0FileIn.FileName != null && _dfs0FileIn.FileName.Equals(textBox_Dfs0NameIn.Text,StringComparison.OrdinalIgnoreCase) && _dfs0FileIn.FilePath != null && _dfs0FileIn.FilePath.Equals(comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString(),StringComparison.OrdinalIgnoreCase);
				if(!_dfs0FileIn.OkHeader)
					this.toolStripStatusLabel1.Text="Input dfs0 file not read.";
				else
					this.toolStripStatusLabel1.Text="";
			}
			// Taking times from the dfs0 is only possible once a header has been read.
			button_TimeFromDfs0.Enabled = _dfs0FileIn.OkHeader;
			_okChanging = false;
		}
		/// <summary>
		/// Copies the chosen item number into _dfs0FileIn.kI as a 0-based index and shows that
		/// item's description and unit abbreviation. Does nothing while no valid header is loaded.
		/// </summary>
		private void UpdateItem()
		{
			if(_dfs0FileIn.OkHeader)
			{
				// For example, item 1 in the selector gives index 0, the first entry of QuantityI.
				int i = (int)numericUpDown_Dfs0ItemIn.Value-1;
				_dfs0FileIn.kI=i;
				textBox_ItemType.Text = _dfs0FileIn.QuantityI[i].ItemDescription;
				textBox_ItemUnit.Text = _dfs0FileIn.QuantityI[i].UnitAbbreviation;
			}
		}
		/// <summary>
		/// Lets the user pick the input dfs2 file, stores its name and folder, reads its header
		/// and, on success, shows its projection and copies its grid settings to the output.
		/// </summary>
		private void button_Dfs2FileIn_Click(object sender, System.EventArgs e)
		{
			_okChanging=true;
			if ((comboBox_Dfs2PathIn.SelectedIndex >= 0) && (comboBox_Dfs2PathIn.Items.Count > 0)) 
			{
				openFileDialog_Dfs2FileIn.InitialDirectory = comboBox_Dfs2PathIn.Items[comboBox_Dfs2PathIn.SelectedIndex].ToString();
			} 
			else if (openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0 && (_currentRegistration.FilePath[5] != null)) 
			{
				openFileDialog_Dfs2FileIn.InitialDirectory =_currentRegistration.FilePath[5];
			}
			openFileDialog_Dfs2FileIn.FileName = textBox_Dfs2NameIn.Text.Length>0?textBox_Dfs2NameIn.Text:"*.dfs2";
			this.toolStripStatusLabel1.Text="Opening dfs2 file ...";
			openFileDialog_Dfs2FileIn.DefaultExt=".dfs2";

			if (openFileDialog_Dfs2FileIn.ShowDialog() != DialogResult.Cancel)
			{
				textBox_Dfs2NameIn.Text = Path.GetFileName(openFileDialog_Dfs2FileIn.FileName);
				String path = Path.GetDirectoryName(openFileDialog_Dfs2FileIn.FileName);
				_dfs2FileIn.FileName = textBox_Dfs2NameIn.Text;
				_dfs2FileIn.FilePath = path;
				_currentRegistration.FilePath[3] = _dfs2FileIn.FilePath;
				UpdateInitialDir(_dfs2FileIn.FilePath);
				updateComboBox_Path(path, 2);
				// The path combo box is updated before reading, so the folder is kept even when
				// the header turns out to be unreadable.
				_dfs2FileIn.ReadHeader(true,false);
				if (_dfs2FileIn.OkHeader) 
				{
					textBox_Dfs2ProjIn.Text = _dfs2FileIn.ProjName;
					this.toolStripStatusLabel1.Text="Input dfs2 file read successfully";
					this.toolStripProgressBar1.Value = this.toolStripProgressBar1.Maximum;
					// If the box is unchecked, checking it raises checkBox_Dfs2In_CheckedChanged,
					// which copies the grid; if it is already checked no event fires, so the copy
					// is made directly. Either way the output is refreshed once.
					if (!checkBox_Dfs2In.Checked) checkBox_Dfs2In.Checked = true; else CopyOutFromIn();
				}
				else
				{
					textBox_Dfs2ProjIn.Text = "";
					this.toolStripStatusLabel1.Text="Input dfs2 file not read";
					this.toolStripProgressBar1.Value = 0;
				}
			}
			else
			{
				_logfile.WriteLine("Canceled. Input dfs2 file not read.");
				// Same rule as for the dfs0: the old header stays valid only if name and selected
				// folder still match what was loaded.
				_dfs2FileIn.OkHeader = _dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals(textBox_Dfs2NameIn.Text,StringComparison.OrdinalIgnoreCase) && _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_Dfs2PathIn.Items[comboBox_Dfs2PathIn.SelectedIndex].ToString(),StringComparison.OrdinalIgnoreCase);
				if(!_dfs2FileIn.OkHeader)
					this.toolStripStatusLabel1.Text="Input dfs2 file not read.";
				else
					this.toolStripStatusLabel1.Text="";
			}
			_okChanging = false;
		}
		/// <summary>
		/// Only chooses the output dfs2 name and folder; no header is read or written here.
		/// </summary>
		private void button_FileOut_Click(object sender, System.EventArgs e)
		{
			_okChanging = true;
			if ((comboBox_Dfs2PathOut.SelectedIndex >= 0) && (comboBox_Dfs2PathOut.Items.Count > 0)) 
			{
				openFileDialog_Dfs2FileOut.InitialDirectory = comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString();
			} else if (openFileDialog_Dfs2FileOut.InitialDirectory.Length == 0 && (_currentRegistration.FilePath[5] != null)) 
			{
				openFileDialog_Dfs2FileOut.InitialDirectory =_currentRegistration.FilePath[5];
			}
			openFileDialog_Dfs2FileOut.FileName = textBox_Dfs2NameOut.Text.Length>0?textBox_Dfs2NameOut.Text:"*.dfs2";
			this.toolStripStatusLabel1.Text = "Open dfs2 file ...";
			openFileDialog_Dfs2FileOut.DefaultExt = ".dfs2";
            
			if (openFileDialog_Dfs2FileOut.ShowDialog() != DialogResult.Cancel) 
			{
				textBox_Dfs2NameOut.Text = Path.GetFileName(openFileDialog_Dfs2FileOut.FileName);
				String path = Path.GetDirectoryName(openFileDialog_Dfs2FileOut.FileName);
				_dfs2FileOut.FileName = textBox_Dfs2NameOut.Text;
				_dfs2FileOut.FilePath = path;
				_currentRegistration.FilePath[4] = _dfs2FileOut.FilePath;
				UpdateInitialDir(_dfs2FileOut.FilePath);
				updateComboBox_Path(path, 3);
			}
			else
			{
				_logfile.WriteLine("Canceled. Output dfs2 file name and path not set.");
				this.toolStripStatusLabel1.Text="";
			}
			_okChanging=false;
		}
		/// <summary>
		/// Makes the output grid a copy of the input grid header, derives an output name from the
		/// input name, selects the same folder as the input and refreshes the output text boxes.
		/// Nothing happens unless the input header is valid.
		/// </summary>
		private void CopyOutFromIn()
		{
			if(_dfs2FileIn.OkHeader)
			{
				_dfs2FileOut = _dfs2FileIn.Clone();
				if (_dfs2FileOut.FileName != null)
				{
					// The name is split on every '.'. The middle pieces are joined again, and
					// "_interp" goes before the last piece, e.g. "a.b.dfs2" becomes
					// "a.b_interp.dfs2". A name without a dot, e.g. "grid", becomes
					// "grid_interp.grid", because its only piece is used for both parts.
					string[] Pieces=_dfs2FileIn.FileName.Split(new char[]{'.'});
					// The loop below joins Pieces[1] to Pieces[Length-2] back on with dots; the
					// last piece is added after "_interp.".
					_dfs2FileOut.FileName = Pieces[0];
					int i=1;
					while(i<Pieces.Length-1)
					{
						_dfs2FileOut.FileName+="."+Pieces[i];
						i++;
					}
					_dfs2FileOut.FileName+="_interp."+Pieces[Math.Min(i,Pieces.Length-1)];
				}
				textBox_Dfs2NameOut.Text = _dfs2FileOut.FileName;
				// The output folder follows the input folder by sharing the combo box index, so
				// both lists must hold the same folders in the same order.
				comboBox_Dfs2PathOut.SelectedIndex = comboBox_Dfs2PathIn.SelectedIndex;
				Refresh_Out();
			}
		}
		/// <summary>
		/// Writes every output grid field of _dfs2FileOut into its text box, or blanks them all
		/// when the output header is not valid.
		/// </summary>
		private void Refresh_Out()
		{
			// The previous flag value is saved and restored, so a caller that already set
			// _okChanging keeps it set after this returns.
			bool okChanging = _okChanging;
			_okChanging = true;
			if (_dfs2FileOut.OkHeader) 
			{
				textBox_Dfs2ProjOut.Text = _dfs2FileOut.ProjName;
				textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
				textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
				textBox_oriOut.Text = _dfs2FileOut.Orientation.ToString();
				textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
				textBox_northingOut.Text =_dfs2FileOut.Northing.ToString();
				textBox_cellsizeOut.Text = _dfs2FileOut.dX.ToString();
				// The "0" format writes the column and row counts with no decimal part.
				textBox_nXOut.Text = _dfs2FileOut.nX.ToString("0");
				textBox_nYOut.Text = _dfs2FileOut.nY.ToString("0");
				textBox_NoDataOut.Text = _dfs2FileOut.NoDataValue.ToString();
			}
			else
			{
				textBox_Dfs2ProjOut.Text = "";
				textBox_lonOut.Text = "";
				textBox_latOut.Text ="";
				textBox_oriOut.Text = "";
				textBox_eastingOut.Text = "";
				textBox_northingOut.Text = "";
				textBox_cellsizeOut.Text = "";
				textBox_nXOut.Text ="";
				textBox_nYOut.Text ="";
				textBox_NoDataOut.Text = "";
			}
			_okChanging = okChanging;
		}

		/// <summary>
		/// Shows a note for the chosen interpolation method and switches the related controls.
		/// Indices 0 to 3 keep the no-data check tied to the value source radio button; index 1 and
		/// every index from 4 up disable the search radius.
		/// </summary>
		private void comboBox_Interpolation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBox_Interpolation.SelectedIndex == 0) 
			{
				textBox_Interp_Description.Text = "Note: The Nearest Neighbor Method copies the existing values of neighbor cells. Thus, this method is recommended when the values are discrete.  An example is when the values represent classification codes.";
				checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
				label_searchR.Enabled = true;
				textBox_searchR.Enabled = true;
			}
			else if (comboBox_Interpolation.SelectedIndex == 1) 
			{
				textBox_Interp_Description.Text = "Note: The Triangular-based Method uses planes for every three neighbors forming a Delaunay triangle. Thus, this method is recommended when the values vary continuously. ";
				checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
				label_searchR.Enabled = false;
				textBox_searchR.Enabled = false;
			}
			else if (comboBox_Interpolation.SelectedIndex == 2) 
			{
				textBox_Interp_Description.Text = "Note: The Inverse Squared Distance Method is a weighted average from the values of neighbor cells. Thus, this method is recommended when the values vary continuously. ";
				checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
				label_searchR.Enabled = true;
				textBox_searchR.Enabled = true;
			}
			else if (comboBox_Interpolation.SelectedIndex == 3) 
            {
				textBox_Interp_Description.Text = "Note: The Inverse Squared Distance Method is a weighted average from the values of neighbor cells. This version divides the area around the cell equally and applies the ISD method to each section then finds average. ";
				checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
				label_searchR.Enabled = true;
				textBox_searchR.Enabled = true;
			}
				else 
			{
				// Any index from 4 up forces the no-data check on and locks it, which matches the
				// `SelectedIndex < 4` test in radioButton_ValueSourceD_CheckedChanged.
				textBox_Interp_Description.Text = "Note: The Simple Kriging Method may be recommended in some cases over the Inverse Squared Distance Method. This method produces the best unbiased interpolation, but it may produce 'bull eyes' and be slower in comparison.";
				checkBox_CheckNoData.Checked = true;
				checkBox_CheckNoData.Enabled = false;
				label_searchR.Enabled = false;
				textBox_searchR.Enabled = false;
			}
		}

		/// <summary>
		/// Accepts a typed projection only when MapProjection.IsValid passes and a MapProjection
		/// built from it reports the same name, ignoring case. Otherwise _dfs2FileOut.ProjName is
		/// left unchanged.
		/// </summary>
		private void textBox_projOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				bool okProjectionString = MapProjection.IsValid(textBox_Dfs2ProjOut.Text);
				if (okProjectionString) 
				{
					MapProjection mp = new MapProjection(textBox_Dfs2ProjOut.Text, true);
					okProjectionString = mp.Name.Equals(textBox_Dfs2ProjOut.Text,StringComparison.OrdinalIgnoreCase);
				}
				if (okProjectionString) 
				{
					_dfs2FileOut.ProjName = textBox_Dfs2ProjOut.Text;
					// For "NON-UTM" the geographic origin is recomputed from easting and northing;
					// for any other projection easting and northing are recomputed from longitude
					// and latitude.
					if(_dfs2FileOut.ProjName.Equals("NON-UTM",StringComparison.OrdinalIgnoreCase))
						GeoOriginUpdate();
					else
						ProjOriginUpdate();
				}
			}
		}
		/// <summary>
		/// Parses the typed longitude into _dfs2FileOut. On a parse failure the box is set back to
		/// the stored value, which raises this handler again with text that parses.
		/// </summary>
		private void textBox_lonOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				try	// ... to convert to a float
				{
					_dfs2FileOut.Longitude = Convert.ToDouble(textBox_lonOut.Text);
				}
				catch
				{
					textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
				}
				finally
				{
					// Runs in the finally block, so easting and northing are recomputed even when
					// the input was rejected; in that case they come from the kept longitude.
					ProjOriginUpdate();
				}
			}
		}
		private void textBox_latOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				try	// ... to convert to a float
				{
					_dfs2FileOut.Latitude = Convert.ToDouble(textBox_latOut.Text);
				}
				catch
				{
					textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
				}
				finally
				{
					ProjOriginUpdate();
				}
			}
		}
		/// <summary>
		/// Unlike the longitude and latitude handlers, an orientation change leaves the origin
		/// coordinates alone. It only rebuilds the Cartography object and takes the projected
		/// rotation from it.
		/// </summary>
		private void textBox_oriOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				try	// ... to convert to a float
				{
					_dfs2FileOut.Orientation = Convert.ToDouble(textBox_oriOut.Text);
				}
				catch
				{
					textBox_oriOut.Text = _dfs2FileOut.Orientation.ToString();
				}
				finally
				{
					_dfs2FileOut.MzCart = new Cartography(_dfs2FileOut.ProjName,_dfs2FileOut.Longitude,_dfs2FileOut.Latitude,_dfs2FileOut.Orientation,true);
					_dfs2FileOut.Rotation=_dfs2FileOut.MzCart.OrientationProj;
				}
			}
		}
		private void textBox_eastingOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				try	// ... to convert to a float
				{
					_dfs2FileOut.Easting = Convert.ToDouble(textBox_eastingOut.Text);
				}
				catch
				{
					textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
				}
				finally
				{
					GeoOriginUpdate();
				}
			}
		}
		private void textBox_northingOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				try	// ... to convert to a float
				{
					_dfs2FileOut.Northing = Convert.ToDouble(textBox_northingOut.Text);
				}
				catch
				{
					textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
				}
				finally
				{
					GeoOriginUpdate();
				}
			}
		}
		/// <summary>
		/// Parses the cell size as a float and uses it for both dX and dY. A value that is zero or
		/// negative is replaced by the previous one, kept as text in tenCellsizeX.
		/// </summary>
		private void textBox_cellsizeOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				string tenCellsizeX = _dfs2FileOut.dX.ToString();
				try	// ... to convert to a float
				{
					_dfs2FileOut.dX = Convert.ToSingle(textBox_cellsizeOut.Text);
				}
				catch
				{
					textBox_cellsizeOut.Text = _dfs2FileOut.dX.ToString();
				}
				finally
				{
					if (_dfs2FileOut.dX > 0) 
					{
						_dfs2FileOut.dY = _dfs2FileOut.dX;
					}
					else 
					{
						// For example, with a previous size of 30, typing "0" sets dX back to 30
						// and the box back to "30".
						_dfs2FileOut.dX = Convert.ToSingle(tenCellsizeX);
						textBox_cellsizeOut.Text = tenCellsizeX;
					}
				}
			}
			// This line sits outside the _okChanging guard, so it also runs when code fills the
			// box. For example, dX = 30 gives a search radius of "60", and 12.3 gives "25".
			textBox_searchR.Text = Math.Round(2*_dfs2FileOut.dX).ToString();
		}
		/// <summary>
		/// Parses the column count. A value of zero or less, such as "-5", is replaced by the
		/// previous count saved in tenNumColsX.
		/// </summary>
		private void textBox_nXOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				string tenNumColsX = _dfs2FileOut.nX.ToString("0");
				try
				{
					_dfs2FileOut.nX = Convert.ToInt32(textBox_nXOut.Text);
				}
				catch
				{
					textBox_nXOut.Text = _dfs2FileOut.nX.ToString("0");
				}
				finally
				{
					if (_dfs2FileOut.nX <= 0) 
					{
						_dfs2FileOut.nX = Convert.ToInt32(tenNumColsX);
						textBox_nXOut.Text = tenNumColsX;
					}
				}
			}
		}
		/// <summary>
		/// Same rule as the column count: the row count must stay above zero, and otherwise the
		/// previous value from tenNumRowsX is restored.
		/// </summary>
		private void textBox_nYOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				string tenNumRowsX = _dfs2FileOut.nY.ToString("0");
				try
				{
					_dfs2FileOut.nY = Convert.ToInt32(textBox_nYOut.Text);
				}
				catch
				{
					textBox_nYOut.Text = _dfs2FileOut.nY.ToString("0");
				}
				finally
				{
					if (_dfs2FileOut.nY > 0) 
					{
						_dfs2FileOut.nY = Convert.ToInt32(textBox_nYOut.Text);
					}
					else 
					{
						_dfs2FileOut.nY = Convert.ToInt32(tenNumRowsX);
						textBox_nYOut.Text = tenNumRowsX;
					}
				}
			}
		}
		/// <summary>
		/// Parses the no-data value as a float. Any number is accepted, with no range check; text
		/// that does not parse is replaced by the stored value.
		/// </summary>
		private void textBox_NoDataOut_TextChanged(object sender, System.EventArgs e)
		{
			if (!_okChanging) 
			{
				try	// ... to convert to a float
				{
					_dfs2FileOut.NoDataValue =  Convert.ToSingle(textBox_NoDataOut.Text);
				}
				catch
				{
					textBox_NoDataOut.Text = _dfs2FileOut.NoDataValue.ToString();
				}
			}
		}
		/// <summary>
		/// Computes easting and northing for the output origin from longitude and latitude in the
		/// output projection, shows them, then rebuilds the Cartography object from the updated
		/// origin.
		/// </summary>
		private void ProjOriginUpdate()
		{
			MapProjection mpout = new MapProjection(_dfs2FileOut.ProjName, true);
			mpout.Geo2Proj(_dfs2FileOut.Longitude, _dfs2FileOut.Latitude, out _dfs2FileOut.Easting, out _dfs2FileOut.Northing);
			bool okChanging = _okChanging;
			// Guarded so that writing these boxes does not start GeoOriginUpdate through their
			// TextChanged handlers, which would send the values back to longitude and latitude.
			_okChanging = true;
			textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
			textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
			_okChanging = okChanging;
			_dfs2FileOut.MzCart = new Cartography(_dfs2FileOut.ProjName,_dfs2FileOut.Longitude,_dfs2FileOut.Latitude,_dfs2FileOut.Orientation,true);
			// When the origin is set from geographic coordinates, Rotation takes OrientationProj,
			// as in the easting, northing and orientation handlers.
			_dfs2FileOut.Rotation=_dfs2FileOut.MzCart.OrientationProj;
		}
		/// <summary>
		/// The reverse of ProjOriginUpdate: computes longitude and latitude from easting and
		/// northing, shows them and rebuilds the Cartography object. It is skipped entirely while
		/// the projection name is empty.
		/// </summary>
		private void GeoOriginUpdate()
		{
			if (_dfs2FileOut.ProjName != "") 
			{
				MapProjection mpout = new MapProjection(_dfs2FileOut.ProjName, true);
				mpout.Proj2Geo(_dfs2FileOut.Easting, _dfs2FileOut.Northing, out _dfs2FileOut.Longitude, out _dfs2FileOut.Latitude);
				bool okChanging = _okChanging;
				// Keeps the longitude and latitude TextChanged handlers from calling
				// ProjOriginUpdate and recomputing easting and northing in a loop.
				_okChanging = true;
				textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
				textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
				_okChanging = okChanging;
				_dfs2FileOut.MzCart = new Cartography(_dfs2FileOut.ProjName,_dfs2FileOut.Longitude,_dfs2FileOut.Latitude,_dfs2FileOut.Orientation,true);
				_dfs2FileOut.Rotation=_dfs2FileOut.MzCart.OrientationProj;
			}
		}
		/// <summary>
		/// While the box is checked, the output grid mirrors the input: its fields are read-only
		/// and are copied from the input at once. Unchecking only makes them editable again and
		/// keeps the current values.
		/// </summary>
		private void checkBox_Dfs2In_CheckedChanged(object sender, System.EventArgs e)
		{
			textBox_lonOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_latOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_oriOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_eastingOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_northingOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_cellsizeOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_nXOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_nYOut.ReadOnly = checkBox_Dfs2In.Checked;
			textBox_NoDataOut.ReadOnly = checkBox_Dfs2In.Checked;
			if(checkBox_Dfs2In.Checked)
			{
				CopyOutFromIn();
			}
		}

        /// <summary>
        /// Selecting source D enables field selection, the gap and RA controls, the time window and
        /// the html option. The no-data check is enabled only for interpolation indices below 4.
        /// </summary>
        private void radioButton_ValueSourceD_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_ValueSourceD.Checked)
            {
                // Both radio buttons are cleared by hand, so they exclude each other even if the
                // designer does not group them.
                radioButton_ValueSourceF.Checked = false;
                groupBox_FieldSel.Enabled = true;
                label_gapDays0.Enabled = true;
                textBox_gapDays.Enabled = true;
                label_gapDays1.Enabled = true;
                checkBox_RA.Enabled = true;
                numericUpDown_RA.Enabled = true;
                label_RA.Enabled = true;
				checkBox_CheckNoData.Enabled = comboBox_Interpolation.SelectedIndex < 4;	//not for Kriging
				groupBox_Time.Enabled = true;
				checkBox_html.Enabled = true;
			}
        }
        /// <summary>
        /// Selecting source F turns off every control that source D enables, including the no-data
        /// check and the time window group.
        /// </summary>
        private void radioButton_ValueSourceF_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_ValueSourceF.Checked)
            {
                radioButton_ValueSourceD.Checked = false;
                groupBox_FieldSel.Enabled = false;
                label_gapDays0.Enabled = false;
                textBox_gapDays.Enabled = false;
                label_gapDays1.Enabled = false;
                checkBox_RA.Enabled = false;
                numericUpDown_RA.Enabled = false;
                label_RA.Enabled = false;
				checkBox_CheckNoData.Enabled = false;
				groupBox_Time.Enabled = false;
				checkBox_html.Enabled = false;
			}
		}

		/// <summary>
		/// Keeps the start date no later than the end date, field by field from year down to
		/// second. A start year above the end year is pulled back to the end year; equal years pass
		/// the check to the month handler.
		/// </summary>
		private void numericUpDown_DSyyyy_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value>numericUpDown_DEyyyy.Value)
				{
					// Setting Value raises this handler again. The nested call then sees equal
					// years and goes on to the month check.
					numericUpDown_DSyyyy.Value=numericUpDown_DEyyyy.Value;
				}
				else if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value)
				{
					numericUpDown_DSmo_ValueChanged(null, null);
				}
				CheckDS();
				ComputeTimeAxis(false);
				// The limit year selector cannot go above the chosen start year.
				numericUpDown_LimitJulian.Maximum=numericUpDown_DSyyyy.Value;
			}
		}

		/// <summary>
		/// The end side of the same cascade: an end year below the start year is raised to the
		/// start year, and equal years pass the check on to the end month handler.
		/// </summary>
		private void numericUpDown_DEyyyy_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value>numericUpDown_DEyyyy.Value)
				{
					numericUpDown_DEyyyy.Value=numericUpDown_DSyyyy.Value;
				}
				else if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value)
				{
					numericUpDown_DEmo_ValueChanged(null, null);
				}
				CheckDE();
				ComputeTimeAxis(false);
			}
		}

		/// <summary>
		/// Months are compared only when the years are equal. For example, a start of 2020-05 and
		/// an end of 2020-03 pull the start month back to 3; equal months go on to the day check.
		/// </summary>
		private void numericUpDown_DSmo_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value)
				{
                    if (numericUpDown_DSmo.Value > numericUpDown_DEmo.Value)
                    {
                        numericUpDown_DSmo.Value = numericUpDown_DEmo.Value;
                    }
                    else if (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
					{
						numericUpDown_DSdd_ValueChanged(null, null);
					}
				}
				CheckDS();
				ComputeTimeAxis(false);
			}
		}

        /// <summary>
        /// The end month is raised to the start month when it is smaller in the same year, so the
        /// end never moves before the start.
        /// </summary>
        private void numericUpDown_DEmo_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value)
                {
                    if (numericUpDown_DSmo.Value > numericUpDown_DEmo.Value)
                    {
                        numericUpDown_DEmo.Value = numericUpDown_DSmo.Value;
                    }
                    else if (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
                    {
                        numericUpDown_DEdd_ValueChanged(null, null);
                    }
                }
                CheckDE();
                ComputeTimeAxis(false);
            }
        }

		/// <summary>
		/// Days are compared only when year and month are equal. An equal day passes the check down
		/// to the hour handler.
		/// </summary>
		private void numericUpDown_DSdd_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value)
				{
                    if (numericUpDown_DSdd.Value > numericUpDown_DEdd.Value)
					{
						numericUpDown_DSdd.Value=numericUpDown_DEdd.Value;
					}
					else if (numericUpDown_DSdd.Value==numericUpDown_DEdd.Value)
					{
						numericUpDown_DShh_ValueChanged(null, null);
					}
				}
				CheckDS();
				ComputeTimeAxis(false);
			}
		}

		private void numericUpDown_DEdd_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value)
				{
                    if (numericUpDown_DSdd.Value > numericUpDown_DEdd.Value)
					{
						numericUpDown_DEdd.Value=numericUpDown_DSdd.Value;
					}
					else if (numericUpDown_DSdd.Value==numericUpDown_DEdd.Value)
					{
						numericUpDown_DEhh_ValueChanged(null, null);
					}
				}
				CheckDE();
				ComputeTimeAxis(false);
			}
		}
		/// <summary>
		/// From hours down, the handlers no longer call CheckDS or CheckDE; they only keep the
		/// order and rebuild the time axis.
		/// </summary>
		private void numericUpDown_DShh_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value && numericUpDown_DSdd.Value==numericUpDown_DEdd.Value)
				{
                    if (numericUpDown_DShh.Value > numericUpDown_DEhh.Value)
					{
						numericUpDown_DShh.Value=numericUpDown_DEhh.Value;
					}
					else if (numericUpDown_DShh.Value==numericUpDown_DEhh.Value)
					{
						numericUpDown_DSmm_ValueChanged(null, null);
					}
				}
				ComputeTimeAxis(false);
			}
		}

		private void numericUpDown_DEhh_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value && numericUpDown_DSdd.Value==numericUpDown_DEdd.Value)
				{
                    if (numericUpDown_DShh.Value > numericUpDown_DEhh.Value)
					{
						numericUpDown_DEhh.Value=numericUpDown_DShh.Value;
					}
					else if (numericUpDown_DShh.Value==numericUpDown_DEhh.Value)
					{
						numericUpDown_DEmm_ValueChanged(null, null);
					}
				}
				ComputeTimeAxis(false);
			}
		}

		private void numericUpDown_DSmm_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value && numericUpDown_DSdd.Value==numericUpDown_DEdd.Value && numericUpDown_DShh.Value==numericUpDown_DEhh.Value)
				{
                    if (numericUpDown_DSmm.Value > numericUpDown_DEmm.Value)
					{
						numericUpDown_DSmm.Value=numericUpDown_DEmm.Value;
					}
					else if (numericUpDown_DSmm.Value==numericUpDown_DEmm.Value)
					{
						numericUpDown_DSss_ValueChanged(null, null);
					}
				}
				ComputeTimeAxis(false);
			}
		}

		private void numericUpDown_DEmm_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value && numericUpDown_DSdd.Value==numericUpDown_DEdd.Value && numericUpDown_DShh.Value==numericUpDown_DEhh.Value)
				{
                    if (numericUpDown_DSmm.Value > numericUpDown_DEmm.Value)
					{
						numericUpDown_DEmm.Value=numericUpDown_DSmm.Value;
					}
					else if (numericUpDown_DSmm.Value==numericUpDown_DEmm.Value)
					{
						numericUpDown_DEss_ValueChanged(null, null);
					}
				}
				ComputeTimeAxis(false);
			}
		}

		/// <summary>
		/// Seconds end the cascade: when every coarser field is equal, the start second is capped
		/// at the end second. A fully equal start and end is allowed.
		/// </summary>
		private void numericUpDown_DSss_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value && numericUpDown_DSdd.Value==numericUpDown_DEdd.Value && numericUpDown_DShh.Value==numericUpDown_DEhh.Value && numericUpDown_DSmm.Value==numericUpDown_DEmm.Value)
				{
                    if (numericUpDown_DSss.Value > numericUpDown_DEss.Value)
					{
						numericUpDown_DSss.Value=numericUpDown_DEss.Value;
					}
				}
				ComputeTimeAxis(false);
			}
		}

		private void numericUpDown_DEss_ValueChanged(object sender, EventArgs e)
		{
			if (!_okChanging)
			{
				if (numericUpDown_DSyyyy.Value==numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value==numericUpDown_DEmo.Value && numericUpDown_DSdd.Value==numericUpDown_DEdd.Value && numericUpDown_DShh.Value==numericUpDown_DEhh.Value && numericUpDown_DSmm.Value==numericUpDown_DEmm.Value)
				{
                    if (numericUpDown_DSss.Value > numericUpDown_DEss.Value)
					{
						numericUpDown_DEss.Value=numericUpDown_DSss.Value;
					}
				}
				ComputeTimeAxis(false);
			}
		}

		/// <summary>
		/// Computes the time step in seconds as ((days·24 + hours)·60 + minutes)·60 + seconds, so
		/// the step can never be zero. For example, 0 d 0 h 0 m 0 s gives 0, so hours are set to 1,
		/// which makes the step 3600 s.
		/// </summary>
		private void numericUpDown_TSday_ValueChanged(object sender, EventArgs e)
		{
			// The value is widened to long before multiplying, so a large day count cannot
			// overflow an int.
			long tp = (((((long)numericUpDown_TSday.Value*24) + (long)numericUpDown_TShh.Value) * 60) + (long)numericUpDown_TSmm.Value) * 60 + (long)numericUpDown_TSss.Value;
			if (tp==0) numericUpDown_TShh.Value=1;
			ComputeTimeAxis(false);
		}

		/// <summary>
		/// Same guard for an hour change: a total of zero seconds sets the minutes to 1, which
		/// gives a 60 s step.
		/// </summary>
		private void numericUpDown_TShh_ValueChanged(object sender, EventArgs e)
		{
			long tp = (((((long)numericUpDown_TSday.Value*24) + (long)numericUpDown_TShh.Value) * 60) + (long)numericUpDown_TSmm.Value) * 60 + (long)numericUpDown_TSss.Value;
			if (tp==0) numericUpDown_TSmm.Value=1;
			ComputeTimeAxis(false);
		}

	}
}
