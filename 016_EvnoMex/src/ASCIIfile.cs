/*
 * Loads a raster grid stored as six header lines (ncols, nrows, xllcorner, yllcorner, cellsize,
 * nodata_value) followed by rows of numbers, keeps it as a float[nrows, ncols], writes it back,
 * converts between map coordinates and cell indices, resamples other grids onto its geometry and
 * merges two grids. The constructor calls Read. Read either loads directly or, for very large
 * grids, hands off to ReadLarge, which averages blocks and saves a reduced file. A successful load
 * ends with Getyulcorner and then GetParam. YulCorner must be current before GetY, GetKY,
 * IsPointInside or any resampling, because all of them measure rows down from the north edge.
 * Failed reads roll fields back from a Clone snapshot and clear OkValues, which Write checks
 * before saving.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Linq;

namespace EvnoMex {
	public class ASCIIfile {
		/// <summary>
		/// Read, ReadLarge and Write join these two with Path.Combine to open the file.
		/// </summary>
		public string FileName, FilePath;
		/// <summary>
		/// Row 0 is the first data line in the file, the northern edge, since GetY counts rows
		/// downward from YulCorner.
		/// </summary>
		public int ncols, nrows;
		public double XllCorner, YllCorner; //southwestern corner. 
		/// <summary>
		/// With the default 0.5, XllCorner 100 and CellSize 10, column 0 has its centre at x = 105.
		/// </summary>
		public double dxyCenter; //(0.5 pixel registration, 0.0 corner registration) difference between cell center and Llcorner. This is how cellcenters are calculated
		public float CellSize, NoDataValue;
		/// <summary>
		/// Indexed [row, column]; stays null until Read, ReadLarge, SetAsNoData or a resampling
		/// method assigns it.
		/// </summary>
		public float[,] Values = null;
		/// <summary>
		/// Write refuses to save while this is false. Only a complete read, a resampling or a merge
		/// sets it true.
		/// </summary>
		public bool OkValues;
		//Resto de parámetros no relevantes, pero que pueden utilizarse para definir las propiedades del grid en Surfer u otro programa compatible
		public double YulCorner;
		/// <summary>
		/// Filled by GetParam from non-NoData cells only; all stay 0 when no valid cell exists.
		/// </summary>
		public float Vmin, Vmax, Vmean;
		public int nV, nNoData;
		public Image Preview = null;
		/// <summary>
		/// Set by GetZoomOutFactor when Read reaches the first data line; ReadLarge divides both
		/// grid dimensions by it.
		/// </summary>
		public int ZoomOutFactor;
		public ASCIIfile() {
			dxyCenter = 0.5;
			OkValues = false;
		}
		/// <summary>
		/// The message Read returns is dropped here, so a caller must check OkValues to know
		/// whether loading worked.
		/// </summary>
		public ASCIIfile(string FilePath0, string FileName0) {
			FileName = FileName0;
			FilePath = FilePath0;
			dxyCenter = 0.5;
			Read();
		}
		/// <summary>
		/// Every field but ZoomOutFactor is carried over. Preview is assigned by reference, so both
		/// objects hold the same Image.
		/// </summary>
		public ASCIIfile Clone() {
			ASCIIfile ASC = new ASCIIfile();
			ASC.FileName = FileName;
			ASC.FilePath = FilePath;
			ASC.ncols = ncols;
			ASC.nrows = nrows;
			ASC.XllCorner = XllCorner;
			ASC.YllCorner = YllCorner;
			ASC.dxyCenter = dxyCenter;
			ASC.CellSize = CellSize;
			ASC.NoDataValue = NoDataValue;
			ASC.Values = Math2D.Copy(Values, nrows, ncols);
			ASC.OkValues = OkValues;
			//Resto de parámetros no relevantes, pero que pueden utilizarse
			ASC.YulCorner = YulCorner;
			ASC.Vmin = Vmin;
			ASC.Vmax = Vmax;
			ASC.Vmean = Vmean;
			ASC.nV = nV;
			ASC.nNoData = nNoData;
			ASC.Preview = Preview;
			return ASC;
		}
		/// <summary>
		/// Read uses this to roll back to its snapshot. The array is sized from the source's nrows
		/// and ncols, not this object's.
		/// </summary>
		public void Copy(ASCIIfile source) {
			this.FileName = source.FileName;
			this.FilePath = source.FilePath;
			this.ncols = source.ncols;
			this.nrows = source.nrows;
			this.XllCorner = source.XllCorner;
			this.YllCorner = source.YllCorner;
			dxyCenter = source.dxyCenter;
			this.CellSize = source.CellSize;
			this.NoDataValue = source.NoDataValue;
			this.Values = Math2D.Copy(source.Values, source.nrows, source.ncols);
			this.OkValues = source.OkValues;
			//Resto de parámetros no relevantes, pero que pueden utilizarse
			this.YulCorner = source.YulCorner;
			this.Vmin = source.Vmin;
			this.Vmax = source.Vmax;
			this.Vmean = source.Vmean;
			this.nV = source.nV;
			this.nNoData = source.nNoData;
			this.Preview = source.Preview;
		}
		/// <summary>
		/// Only header fields are listed, and the doubles use the current culture, so the decimal
		/// separator can differ from what Write puts in the file.
		/// </summary>
		public string ToStr() {
			string str = "";
			str += "FileName = " + FileName + Environment.NewLine;
			str += "FilePath = " + FilePath + Environment.NewLine;
			str += "ncols = " + ncols.ToString("0") + Environment.NewLine;
			str += "nrows = " + nrows.ToString("0") + Environment.NewLine;
			str += "XllCorner = " + XllCorner.ToString() + Environment.NewLine;
			str += "YllCorner = " + YllCorner.ToString() + Environment.NewLine;
			str += "CellSize = " + CellSize.ToString() + Environment.NewLine;
			str += "NoDataValue = " + NoDataValue.ToString() + Environment.NewLine;
			return str;
		}
		/// <summary>
		/// Needs nrows, ncols and NoDataValue already set.
		/// </summary>
		public void SetAsNoData() {
			Values = Math2D.Uniform(nrows, ncols, NoDataValue);
		}
		/// <summary>
		/// Searches upward for the smallest whole factor that brings the estimate under the limit.
		/// ReadLarge applies it to both rows and columns, so memory shrinks by roughly its square.
		/// </summary>
		private void GetZoomOutFactor() {
			ZoomOutFactor = 1;
			// Estimated grid size in gigabytes at 4 bytes per float. With a 0.4
			// limit, a 20000 x 20000 grid gives 1.6, so ZoomOutFactor becomes 4.
			double GbytesMax = ncols * (4f / 1000000000.0) * (double)nrows;
			double MaxGigaByteAllowed = 0.4;
			while (GbytesMax / (double)(ZoomOutFactor) > MaxGigaByteAllowed) ZoomOutFactor++;
		}
		/// <summary>
		/// Returns an empty string on a plain successful load, otherwise a message. The snapshot
		/// taken first lets every failure path restore the previous fields.
		/// </summary>
		public string Read() {
			ASCIIfile original = Clone();
			string str = "";
			StreamReader sr = null;
			var COPYHEADER = new string[6] { "ncols", "nrows", "xllcorner", "yllcorner", "cellsize", "nodata_value" };
			char[] delimiterChars = { ' ', '\t' };
			int n = 0, nValues = 0;
			try {
				sr = new StreamReader(System.IO.Path.Combine(FilePath, FileName), Encoding.Default, true);
				while (sr.Peek() != -1) {
					string line = sr.ReadLine();
					// Runs of spaces or tabs collapse, and a blank line gives zero words.
					string[] words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
					n++;
					if (n <= 6) {
						// A blank header line makes words[0] throw, which lands in the catch below
						// and restores the snapshot.
						string wordlower = words[0].ToLower();
						string COPYHEADERlower = COPYHEADER[n - 1];
						if (wordlower.Equals(COPYHEADERlower, StringComparison.OrdinalIgnoreCase)) {
							if (n == 1) ncols = int.Parse(words[1]);
							else if (n == 2) nrows = int.Parse(words[1]);
							else if (n == 3) XllCorner = Double.Parse(words[1], CultureInfo.InvariantCulture);
							else if (n == 4) YllCorner = Double.Parse(words[1], CultureInfo.InvariantCulture);
							else if (n == 5) CellSize = float.Parse(words[1], CultureInfo.InvariantCulture);
							else if (n == 6) NoDataValue = float.Parse(words[1], CultureInfo.InvariantCulture);
						} else {
							sr.Close();
							str = "In line " + n.ToString("0") + ", " + COPYHEADER[n - 1] + " not found";
							Copy(original);
							OkValues = false;
							return str;
						}
					} else {
						// The first data line is the first point at which the whole header is
						// known. The size check runs there before any allocation.
						if (n == 7) {
							GetZoomOutFactor();
							if (ZoomOutFactor > 1) {
								// The reader is closed here because ReadLarge reopens the file and
								// parses it from the start.
								sr.Close();
								// Read can stop for a modal question, so loading a large file
								// needs a user present.
								if (DialogResult.Yes == MessageBox.Show("Do you want to work with a reduced version with average values?", "File is too big to be processed", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
									str = ReadLarge();
									if (str.Length > 0) {
										Copy(original);
										OkValues = false;
										return str;
									}
									// This message is non-empty although loading worked and
									// OkValues is true. FileName now names the reduced file, and
									// ReadLarge has already derived YulCorner and the statistics.
									return "File was too large and a reduced version was used with ZoomOutFactor=" + ZoomOutFactor;
								} else {
									Copy(original);
									OkValues = false;
									return "File is too big to be processed. Aborted by user.";
								}
							} else {
								Values = new float[nrows, ncols];
							}
						}
						// nValues counts lines after the header, so line n holds row n - 7.
						if (nValues < nrows) {
							if (words.Length != ncols) {
								str = "In line " + n.ToString("0") + ", columns = " + words.Length.ToString("0") + " != " + ncols.ToString("0");
								Copy(original);
								OkValues = false;
								sr.Close();
								return str;
							}
							for (int j = 0; j < ncols; j++) {
								Values[nValues, j] = float.Parse(words[j], CultureInfo.InvariantCulture);
							}
						} else if (words.Length > 0) {
							str = "In line " + n.ToString("0") + ", columns = " + words.Length.ToString("0") + " != 0";
							Copy(original);
							OkValues = false;
							sr.Close();
							return str;
						}
						// Trailing blank lines also advance the counter, so it can end above
						// nrows.
						nValues++;
					}
				}
			} catch (Exception ex) {
				// Covers a missing file, a missing header value and unparsable numbers. The full
				// exception text is returned.
				str = " Exception caught. " + ex.ToString();
				Copy(original);
				OkValues = false;
				if (sr != null)
					sr.Close();
				return str;
			} finally {
				// The reader may already be closed on an early return; closing it again is
				// allowed.
				if (sr != null)
					sr.Close();
			}
			// For example, nrows 100 with only 98 data lines returns "Rows = 98 != 100".
			if (nValues < nrows) {
				str = "Rows = " + nValues.ToString("0") + " != " + nrows.ToString("0");
				Copy(original);
				OkValues = false;
				return str;
			}
			OkValues = true;
			Getyulcorner();
			GetParam();
			return str;
		}
		/// <summary>
		/// Builds a grid smaller by ZoomOutFactor on each axis, where each output cell averages the
		/// non-NoData values of its source block. It needs ZoomOutFactor set beforehand. Unlike
		/// Read it does not restore fields on failure; Read does that when this returns a non-empty
		/// string.
		/// </summary>
		public string ReadLarge() {
			// Values2 holds running sums that become averages. nValues counts valid samples per
			// reduced column in the current block row, and j2 is the reduced row index.
			int ncols2 = 0, nrows2 = 0; float[,] Values2 = null; int[] nValues = null; int j2 = 0;
			string str = "";
			StreamReader sr = null;
			var COPYHEADER = new string[6] { "ncols", "nrows", "xllcorner", "yllcorner", "cellsize", "nodata_value" };
			char[] delimiterChars = { ' ', '\t' };
			int n = 0, nValues0 = 0;
			try {
				sr = new StreamReader(System.IO.Path.Combine(FilePath, FileName), Encoding.Default, true);
				while (sr.Peek() != -1) {
					string line = sr.ReadLine();
					string[] words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
					n++;
					if (n <= 6) {
						string wordlower = words[0].ToLower();
						string COPYHEADERlower = COPYHEADER[n - 1];
						if (wordlower.Equals(COPYHEADERlower, StringComparison.OrdinalIgnoreCase)) {
							if (n == 1) ncols = int.Parse(words[1]);
							else if (n == 2) nrows = int.Parse(words[1]);
							else if (n == 3) XllCorner = Double.Parse(words[1], CultureInfo.InvariantCulture);
							else if (n == 4) YllCorner = Double.Parse(words[1], CultureInfo.InvariantCulture);
							else if (n == 5) CellSize = float.Parse(words[1], CultureInfo.InvariantCulture);
							else if (n == 6) NoDataValue = float.Parse(words[1], CultureInfo.InvariantCulture);
						} else {
							str = "In line " + n.ToString("0") + ", " + COPYHEADER[n - 1] + " not found";
							OkValues = false;
							sr.Close();
							return str;
						}
					} else {
						if (n == 7) {
							// Integer division drops leftovers: ncols 20001 with factor 4 gives
							// 5000, and the last source column is ignored.
							ncols2 = ncols / ZoomOutFactor; nrows2 = nrows / ZoomOutFactor;
							Values2 = new float[nrows2, ncols2];
							nValues = new int[ncols2];
						}
						if (nValues0 < nrows) {
							if (words.Length != ncols) {
								str = "In line " + n.ToString("0") + ", columns = " + words.Length.ToString("0") + " != " + ncols.ToString("0");
								OkValues = false;
								sr.Close();
								return str;
							}
							// (n - 7) / ZoomOutFactor is the reduced row of this source row. When
							// it moves past j2, the previous block row is complete, so its sums
							// become averages (NoDataValue where no sample was valid) and the
							// counts reset. With factor 4, source rows 0 to 3 form reduced row 0,
							// which is closed at source row 4.
							if (j2 < (n - 7) / ZoomOutFactor) {
								for (int j = 0; j < ncols2; j++) {
									Values2[j2, j] = (nValues[j] == 0) ? NoDataValue : (Values2[j2, j] / nValues[j]);
								}
								nValues = new int[ncols2];
								j2 = (n - 7) / ZoomOutFactor;
							}
							// Southern source rows beyond nrows2 * ZoomOutFactor add nothing.
							if (j2 < nrows2) {
								for (int j = 0; j < ncols; j++) {
									int i = j / ZoomOutFactor; //columna correspondiente al archivo 1:ZoomOutFactor
									if (i < ncols2) {
										float s = float.Parse(words[j], CultureInfo.InvariantCulture);
										// Cells equal to NoDataValue stay out of both the sum and
										// the count, so they do not pull the average toward the
										// NoData value.
										if (s != NoDataValue) { Values2[j2, i] += float.Parse(words[j], CultureInfo.InvariantCulture); nValues[i]++; }
									}
								}
							}
						} else if (words.Length > 0) {
							str = "In line " + n.ToString("0") + ", columns = " + words.Length.ToString("0") + " != 0";
							OkValues = false;
							sr.Close();
							return str;
						}
						nValues0++;
					}
				}
				if (nValues0 < nrows) {
					str = "Rows = " + nValues0.ToString("0") + " != " + nrows.ToString("0");
					OkValues = false;
					return str;
				}
				if (j2 < nrows2) {
					for (int j = 0; j < ncols2; j++) {
						Values2[j2, j] = (nValues[j] == 0) ? NoDataValue : (Values2[j2, j] / nValues[j]);
					}
				}
				sr.Close();
				// With factor 4, "dem.asc" becomes "dem_redX4.asc" in the same folder.
				FileName = System.IO.Path.GetFileNameWithoutExtension(FileName) + "_redX" + ZoomOutFactor.ToString() + ".asc";
				// Source rows left over at the south are dropped, so the origin moves north by them.
				YllCorner += (nrows - nrows2 * ZoomOutFactor) * CellSize;
				ncols = ncols2; nrows = nrows2;
				// Each output cell spans ZoomOutFactor source cells. XllCorner stays unchanged:
				// source columns left over are dropped at the east.
				CellSize *= ZoomOutFactor;
				Values = Values2;
				OkValues = true;
				// Saves the reduced grid with all cells written and values as full floats. Write's
				// error message becomes the return value, so a failed save makes Read roll back.
				Write(true, 1, false, out str);
			} catch (Exception ex) {
				str = " Exception caught. " + ex.ToString();
				OkValues = false;
				if (sr != null)
					sr.Close();
				return str;
			} finally {
				if (sr != null)
					sr.Close();
			}
			OkValues = true;
			Getyulcorner();
			GetParam();
			return str;
		}
		private void Getyulcorner() {
			// The north edge. YllCorner 1000, CellSize 10 and nrows 50 give 1500. Rerun it
			// whenever YllCorner, CellSize or nrows change.
			YulCorner = YllCorner + CellSize * nrows;
		}
		/// <summary>
		/// NoData cells are found by exact float equality, and the mean is summed in float.
		/// </summary>
		private void GetParam() {
			Vmin = 0; Vmax = 0;
			Vmean = 0; nNoData = 0; nV = 0;
			for (int i = 0; i < nrows; i++) {
				for (int j = 0; j < ncols; j++) {
					if (Values[i, j] == NoDataValue) {
						nNoData++;
					} else {
						nV++;
						Vmean += Values[i, j];
						// The first valid cell seeds both extremes, so grids with only negative
						// values still get the right maximum.
						if (nV == 1) {
							Vmin = Values[i, j]; Vmax = Values[i, j];
						} else {
							if (Vmin > Values[i, j]) Vmin = Values[i, j];
							if (Vmax < Values[i, j]) Vmax = Values[i, j];
						}
					}
				}
			}
			if (nV != 0) {
				Vmean = Vmean / nV;
			}
		}
		/// <summary>
		/// Each ratio is integer-divided before conversion: nrowmax 500 with nrows 120 gives 4, and
		/// ncolmax 500 with ncols 300 gives 1, so k is 1. Only when both ratios are at least 2 is
		/// the grid enlarged k times through Math2D.ZoomIn. Otherwise it is drawn at its own size.
		/// opColor 0 picks JetColor and any other value MzColor.
		/// </summary>
		public void GetPreview(int nrowmax, int ncolmax, float zmin, float zmax, int opColor) {
			Image PreviewIn;
			var r = new float[] { Convert.ToSingle(nrowmax / nrows), Convert.ToSingle(ncolmax / ncols) };
			int k = Convert.ToInt32(Math.Round(r.Min()));
			if (k > 1) {
				float[,] ValuesX = Math2D.ZoomIn(Values, nrows, ncols, k);
				PreviewIn = opColor == 0 ? JetColor.GetBitMapJet(ValuesX, nrows * k, ncols * k, NoDataValue, zmin, zmax)
					: MzColor.GetBitMapMz(ValuesX, nrows * k, ncols * k, NoDataValue, zmin, zmax);
			} else {
				PreviewIn = opColor == 0 ? JetColor.GetBitMapJet(Values, nrows, ncols, NoDataValue, zmin, zmax)
					: MzColor.GetBitMapMz(Values, nrows, ncols, NoDataValue, zmin, zmax);
			}
			Preview = PreviewIn;
		}
		/// <summary>
		/// Returns false with a message if OkValues is false or writing throws. Header numbers use
		/// the invariant culture so files read back under any locale. Rows go out in array order,
		/// north first, with each value followed by a space.
		/// </summary>
		public bool Write(Boolean okCodeVerified, int nMaxFree, bool okInt, out string errorMsg) {
			if (!OkValues) {
				errorMsg = "Restore or resample data first.";
				return false;
			}
			errorMsg = "";
			StreamWriter sw = null;
			try {
				sw = new StreamWriter(System.IO.Path.Combine(FilePath, FileName), false);
				sw.WriteLine("ncols         " + ncols.ToString("0"));
				sw.WriteLine("nrows         " + nrows.ToString("0"));
				sw.WriteLine("xllcorner     " + XllCorner.ToString(CultureInfo.InvariantCulture));
				sw.WriteLine("yllcorner     " + YllCorner.ToString(CultureInfo.InvariantCulture));
				sw.WriteLine("cellsize      " + CellSize.ToString(CultureInfo.InvariantCulture));
				sw.WriteLine("NODATA_value  " + NoDataValue.ToString(CultureInfo.InvariantCulture));
				for (int i = 0; i < nrows; i++) {
					string str = "";
					for (int j = 0; j < ncols; j++) {
						// nrows - i - 1 counts rows up from the southern edge. When okCodeVerified
						// is false, only the southernmost nMaxFree rows and the westernmost
						// nMaxFree columns keep real values; every other cell is written as
						// NoDataValue.
						if (okCodeVerified || ((nrows - i - 1 < nMaxFree) && (j < nMaxFree))) {
							// okInt rounds each value to a whole number in the text.
							str += (okInt) ? Values[i, j].ToString("0") : Values[i, j].ToString(CultureInfo.InvariantCulture);
							str += " ";
						} else {
							str += NoDataValue.ToString(CultureInfo.InvariantCulture);
							str += " ";
						}
					}
					sw.WriteLine(str);
				}
			} catch {
				errorMsg = " Exception caught.";
				return false;
			} finally {
				if (sw != null) { 
					sw.Close();
					// This runs on success too, so the method can return true with this message
					// set. The 50 here does not depend on nMaxFree.
					if (!okCodeVerified && (nrows >= 50 || ncols >= 50)) {
						errorMsg = " Trial version limited to 50x50."; 
					}
				}	
			}
			return true;
		}
		/// <summary>
		/// This grid's ncols, nrows, XllCorner, YllCorner, CellSize and NoDataValue must be set
		/// first, and original.YulCorner must be current. The source is described with its origin
		/// at its north-west corner and a negative row step. The target origin is passed as offsets
		/// from that corner: a target XllCorner of 105 over a source at 100 gives an x offset of 5.
		/// </summary>
		public void NearestNeighbor(ASCIIfile original) {
			OkValues = true;
			Getyulcorner();
			Values = Math2D.NearestNeighbor(original.Values, original.nrows, original.ncols,
				0, -original.CellSize, 0, original.CellSize, original.NoDataValue,
					nrows, ncols, Convert.ToSingle(YulCorner - original.YulCorner), -CellSize,
					Convert.ToSingle(XllCorner - original.XllCorner), CellSize, NoDataValue);
			GetParam();
		}
		/// <summary>
		/// Same geometry handling as NearestNeighbor, with Math2D.Bilinear computing the values.
		/// </summary>
		public void Bilinear(ASCIIfile original) {
			OkValues = true;
			Getyulcorner();
			Values = Math2D.Bilinear(original.Values, original.nrows, original.ncols,
				0, -original.CellSize, 0, original.CellSize, original.NoDataValue,
					nrows, ncols, Convert.ToSingle(YulCorner - original.YulCorner), -CellSize,
					Convert.ToSingle(XllCorner - original.XllCorner), CellSize, NoDataValue);
			GetParam();
		}
		/// <summary>
		/// Same geometry handling as NearestNeighbor, with Math2D.AreaAverage computing the values.
		/// </summary>
		public void AreaAverage(ASCIIfile original) {
			OkValues = true;
			Getyulcorner();
			Values = Math2D.AreaAverage(original.Values, original.nrows, original.ncols,
				0, -original.CellSize, 0, original.CellSize, original.NoDataValue,
					nrows, ncols, Convert.ToSingle(YulCorner - original.YulCorner), -CellSize,
					Convert.ToSingle(XllCorner - original.XllCorner), CellSize, NoDataValue);
			GetParam();
		}
		/// <summary>
		/// Same geometry handling as NearestNeighbor, with Math2D.BiggestArea computing the values.
		/// </summary>
		public void BiggestArea(ASCIIfile original) {
			OkValues = true;
			Getyulcorner();
			Values = Math2D.BiggestArea(original.Values, original.nrows, original.ncols,
				0, -original.CellSize, 0, original.CellSize, original.NoDataValue,
					nrows, ncols, Convert.ToSingle(YulCorner - original.YulCorner), -CellSize,
					Convert.ToSingle(XllCorner - original.XllCorner), CellSize, NoDataValue);
			GetParam();
		}
		public void Extrapolation() {
			// A 200 x 200 grid is exactly 40000 cells and so takes the NearestNeighborFillingS
			// route; only larger grids use NearestNeighborFilling.
			if (nrows * ncols > 40000) {
				Values = Math2D.NearestNeighborFilling(Values, nrows, ncols, NoDataValue, false);
			} else {
				Values = Math2D.NearestNeighborFillingS(Values, nrows, ncols, NoDataValue);
			}
			GetParam();
		}
		/// <summary>
		/// Fractional indices are allowed. With XllCorner 100, CellSize 10 and dxyCenter 0.5, kx 2
		/// gives 125.
		/// </summary>
		public double GetX(double kx) {
			return XllCorner + (kx + dxyCenter) * CellSize;
		}
		/// <summary>
		/// Row 0 lies half a cell below YulCorner with the default dxyCenter.
		/// </summary>
		public double GetY(double ky) {
			return YulCorner - (ky + dxyCenter) * CellSize;
		}
		public int GetKX(double x) {
			// Math.Round sends halves to the even integer, so x = 110 (index 0.5) gives 0 and x =
			// 130 (index 2.5) gives 2.
			return (int)Math.Round(GetKXd(x));
		}
		public double GetKXd(double x) { 
			return (x - XllCorner) / CellSize - dxyCenter; 
		}
		public int GetKY(double y) {
			return (int)Math.Round(GetKYd(y));
		}
		public double GetKYd(double y) {
			return (YulCorner - y) / CellSize - dxyCenter;
		}
		public bool IsPointInside(double x, double y) {
			// All four edges count as inside, and the north test depends on YulCorner being
			// current.
			return (XllCorner <= x && YllCorner <= y && x <= XllCorner + CellSize * ncols && y <= YulCorner);
		}
		//ASC0 is supposed to be comprised by this in area and smaller in cell size = better resolution
		public int OverWrite(ASCIIfile ASC0) {
			// Each ASC0 cell centre is mapped to its nearest cell here, with the column and row
			// maps computed once. Only non-NoData values are copied, and cells landing outside
			// this grid are skipped. When several ASC0 cells hit one target cell, the last in loop
			// order wins, and each repeat hit counts as another overwrite.
			int nOverWrites = 0;
			int[] k0 = new int[ASC0.ncols];
			for (int j = 0; j < ASC0.ncols; j++) {
				k0[j] = GetKX(ASC0.GetX(j));
			}
			int[] ka = new int[ASC0.nrows];
			for (int i = 0; i < ASC0.nrows; i++) {
				ka[i] = GetKY(ASC0.GetY(i));
			}
			for (int j = 0; j < ASC0.ncols; j++) {
				int j0 = k0[j];
				if (0 <= j0 && j0 < this.ncols) {
					for (int i = 0; i < ASC0.nrows; i++) {
						int i0 = ka[i];
						if (0 <= i0 && i0 < this.nrows) {
							if (ASC0.Values[i, j] != ASC0.NoDataValue) {
								if (Values[i0, j0] != NoDataValue) nOverWrites++;
								Values[i0, j0] = ASC0.Values[i, j];
							}
						}
					}
				}
			}
			return nOverWrites;
		}
		public ASCIIfile Merge(ASCIIfile ASC0, out int nr) {
			// The merged grid spans both extents at the finer cell size and takes this grid's
			// NoDataValue.
			ASCIIfile merged = new ASCIIfile();
			merged.FileName = System.IO.Path.GetFileNameWithoutExtension(FileName) + "_merged.asc";
			merged.FilePath = this.FilePath;
			merged.XllCorner = (this.XllCorner < ASC0.XllCorner) ? this.XllCorner : ASC0.XllCorner;
			merged.YllCorner = (this.YllCorner < ASC0.YllCorner) ? this.YllCorner : ASC0.YllCorner;
			merged.CellSize = (this.CellSize < ASC0.CellSize) ? this.CellSize : ASC0.CellSize;
			merged.NoDataValue = this.NoDataValue;
			// GetX(ncols - dxyCenter) equals XllCorner + ncols * CellSize, the east edge.
			double c1 = this.GetX(this.ncols - this.dxyCenter);
			double c2 = ASC0.GetX(ASC0.ncols - this.dxyCenter);
			double cmax = ((c1 > c2) ? c1 : c2);
			// The dxyCenter terms cancel, leaving (cmax - XllCorner) / CellSize rounded. For an
			// extent of 1000 at cell size 30 that gives 33 columns.
			merged.ncols = merged.GetKX(cmax + this.dxyCenter * merged.CellSize);
			// Set before nrows because GetKY reads it. The row count becomes (YulCorner -
			// YllCorner) / CellSize rounded.
			merged.YulCorner = (this.YulCorner > ASC0.YulCorner) ? this.YulCorner : ASC0.YulCorner;
			merged.nrows = merged.GetKY(merged.YllCorner - this.dxyCenter * merged.CellSize);
			merged.Values = Math2D.Uniform(merged.nrows, merged.ncols, merged.NoDataValue);
			// Each grid is first taken onto the merged cells, so a coarser one fills every fine
			// cell that it covers.
			ASCIIfile onMerged = merged.Clone();
			// This grid is laid onto the merged cells first and ASC0 second. Where both have data,
			// ASC0's values win, and nr counts only those cells.
			onMerged.NearestNeighbor(this);
			// Both grids share the same geometry here, so each cell maps onto itself.
			merged.OverWrite(onMerged);
			onMerged = merged.Clone();
			onMerged.NearestNeighbor(ASC0);
			nr = merged.OverWrite(onMerged); //number of overwrites
			merged.OkValues = true;
			// YulCorner is rebuilt from the rounded row count, so it can differ from the higher
			// input north edge by up to half a cell.
			merged.Getyulcorner();
			merged.GetParam();
			return merged;
		}
	}
}
