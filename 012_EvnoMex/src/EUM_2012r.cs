// -- Class to EUM interface
using System;
using System.Windows.Forms;
using System.Xml;
using DHI.Generic.MikeZero;


namespace EvnoMex
{
    /// <summary>
    /// Holds unit and item tables read from an XML file in parallel arrays: index i of each Units
    /// array describes one unit, and index i of each Items array describes one item.
    /// </summary>
    public class EUM_2012r
    {
        /// <summary>
        /// Each group's arrays are sized to the row count of its table, so all arrays in one group
        /// share the same length and index.
        /// </summary>
        private string[]  UnitsIdent ,     ItemsIdent        ;
        private long[]    UnitsMzId ,      ItemsMzId         ;
        private string[]  UnitsDesc ,      ItemsDesc         ;
        private string[]  UnitsAbbr ,      ItemsDefaultUnit  ;
        private string[]  UnitsExpr ,      ItemsUserUnit     ;
        private int[]     ItemsDecimals                      ;
        private double[]  ItemsDefaultValue                  ;
        /// <summary>
        /// One array per item, holding its allowed unit identifiers split from a
        /// semicolon-separated attribute; a value with k semicolons gives k+1 entries.
        /// </summary>
        private string[][] ItemsAllowedUnits                 ;
        /// <summary>
        /// Set by LoadEUM; it is true only after a file loaded and both tables were found without a
        /// parse error.
        /// </summary>
        public bool       okRead;

        private const string xmlFile = "EUM.xml";

        public EUM_2012r()
        {
            // A failed load ends the process with exit code 2, so a constructed instance has both
            // tables filled.
            if (!LoadEUM()) System.Environment.Exit(2);
        }

        /// <summary>
        /// Works in two phases, finding a readable file and then parsing it, and shows a message
        /// box for each kind of failure before returning okRead.
        /// </summary>
        public bool LoadEUM()
        {
            // Candidate directories are tried in order: first the path from
            // Registration.GetGartenixToolboxPath, then the folder of the running executable.
            string[] xmlPaths = new string[]{Registration.GetGartenixToolboxPath(), System.IO.Path.GetDirectoryName(Application.ExecutablePath) };
            string xmlFileName = xmlFile;

            XmlDocument document = new XmlDocument();
            okRead = false;
            foreach (string s in xmlPaths)
            {
                // Once one location has loaded, later locations are skipped, so the first readable
                // file wins.
                if (!okRead)
                {
                    try
                    {
                        // Any load failure, such as a missing file or malformed XML, is swallowed
                        // so the next directory can be tried.
                        document.Load(System.IO.Path.Combine(s, xmlFileName));
                        okRead = true;
                    }
                    catch { }
                }
            }

            if (!okRead)
            {
                MessageBox.Show("File " + xmlFileName + " not found." + System.Environment.NewLine +
                    "This file is included as part of the installation files, but it can be also copied from the DHI bin directory.",
                    "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
              // Returns false without parsing, and the constructor then exits.
              return okRead;
            }

            try
            {
                char[] splitter = { ';' };
                // Only top-level children whose first attribute is Name with the value Units or
                // Items (any case) are read, and all others are ignored. If a table appears twice,
                // the later one replaces the earlier arrays.
                foreach (XmlNode node1 in document.DocumentElement.ChildNodes)
                {
                    if (node1.Attributes.Count>0 && node1.Attributes[0].Name.Equals("Name",StringComparison.OrdinalIgnoreCase) && node1.Attributes[0].InnerText.Equals("Units",StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            if (node2.Name.Equals("Rows",StringComparison.OrdinalIgnoreCase))
                            {
                                // The arrays are sized by the total child count of Rows, so every
                                // child of Rows is expected to be a row element carrying at least
                                // five attributes.
                                int n = node2.ChildNodes.Count;
                                this.UnitsIdent = new string[n];
                                this.UnitsMzId = new long[n];
                                this.UnitsDesc = new string[n];
                                this.UnitsAbbr = new string[n];
                                this.UnitsExpr = new string[n];

                                int ii = 0;
                                foreach (XmlNode node3 in node2)
                                {
                                    // Attributes are read by position, not by name, in this order:
                                    // identifier, numeric id, description, abbreviation,
                                    // expression.
                                    this.UnitsIdent[ii] = node3.Attributes[0].InnerText;
                                    this.UnitsMzId[ii] = Int64.Parse(node3.Attributes[1].InnerText);
                                    this.UnitsDesc[ii] = node3.Attributes[2].InnerText;
                                    this.UnitsAbbr[ii] = node3.Attributes[3].InnerText;
                                    this.UnitsExpr[ii] = node3.Attributes[4].InnerText;
                                    ii++;
                                }
                            }
                        }
                    }

                    else if (node1.Attributes.Count>0 && node1.Attributes[0].Name.Equals("Name",StringComparison.OrdinalIgnoreCase) && node1.Attributes[0].InnerText.Equals("Items",StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            if (node2.Name.Equals("Rows",StringComparison.OrdinalIgnoreCase))
                            {
                                // Uses the same positional scheme as the Units table, here with
                                // eight attributes: identifier, id, description, decimals, default
                                // value, default unit, allowed units, user unit.
                                int n = node2.ChildNodes.Count;
                                this.ItemsIdent = new string[n];
                                this.ItemsMzId = new long[n];
                                this.ItemsDesc = new string[n];
                                this.ItemsDecimals = new int[n];
                                this.ItemsDefaultValue = new double[n];
                                this.ItemsDefaultUnit = new string[n];
                                this.ItemsAllowedUnits = new string[n][];
                                this.ItemsUserUnit = new string[n];

                                int ii = 0;
                                foreach (XmlNode node3 in node2)
                                {
                                    this.ItemsIdent[ii] = node3.Attributes[0].InnerText;
                                    this.ItemsMzId[ii] = Int64.Parse(node3.Attributes[1].InnerText);
                                    this.ItemsDesc[ii] = node3.Attributes[2].InnerText;
                                    this.ItemsDecimals[ii] = Int32.Parse(node3.Attributes[3].InnerText);
                                    // The default value is parsed with the invariant culture, so
                                    // the file must use a dot as decimal separator, for example
                                    // "0.5", whatever the machine locale.
                                    this.ItemsDefaultValue[ii] = Double.Parse(node3.Attributes[4].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                    this.ItemsDefaultUnit[ii] = node3.Attributes[5].InnerText;
                                    // Splitting on ';' turns "m;ft" into two entries, which the
                                    // following loop copies into a fresh array for this item.
                                    string[] unitsArray = node3.Attributes[6].InnerText.Split(splitter);
                                    this.ItemsAllowedUnits[ii] = new string[unitsArray.Length];
                                    for (int j = 0; j < unitsArray.Length;j++) this.ItemsAllowedUnits[ii][j] = unitsArray[j];
                                    this.ItemsUserUnit[ii] = node3.Attributes[7].InnerText;
                                    ii++;
                                }
                            }
                        }
                    }
                }

                string emsg = "";

                // A table counts as loaded once its Rows element was seen, even with zero rows;
                // only a table never found produces a message.
                if ((this.UnitsIdent == null) && (this.ItemsIdent == null)) emsg = "MikeZero Units and Items information not loaded from file " + xmlFileName;
                else if (this.UnitsIdent == null) emsg = "MikeZero Units information not loaded from file " + xmlFileName;
                else if (this.ItemsIdent == null) emsg = "MikeZero Items information not loaded from file " + xmlFileName;

                // okRead ends true only when emsg stayed empty, that is, when both tables were
                // found.
                okRead = (emsg.Length == 0);
                if (!okRead) MessageBox.Show(emsg, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception e)
            {
                // On a parse exception okRead is reset, so the method returns false.
                okRead = false;
                MessageBox.Show("Unable to parse the file " + xmlFileName + System.Environment.NewLine + e.Message, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return okRead;
        }
        /// <summary>
        /// Counts how many of three string pairs match ignoring case, giving 0 to 3. For example,
        /// equal names and units with different quantities give 2. A null first string of any pair
        /// throws.
        /// </summary>
        public static int ScoreItems(string n1, string q1, string u1, string n0, string q0, string u0)
        {
            int score = 0;
            if (n1.Equals(n0, StringComparison.OrdinalIgnoreCase)) score++;
            if (q1.Equals(q0, StringComparison.OrdinalIgnoreCase)) score++;
            if (u1.Equals(u0, StringComparison.OrdinalIgnoreCase)) score++;

            return score;
        }

        //================================================================================================
        // Public methods
        //================================================================================================
        public eumQuantity GetQuantityFromDescription(string sDesc)
        {
            // Starts from a default eumQuantity; both fields are overwritten on every path below.
            eumQuantity mzQ = new eumQuantity();
            bool okFound = false;
            for(int ii=0;ii<ItemsDesc.Length;ii++)
            {
                // Matches the first item whose description equals sDesc, ignoring case.
                okFound = sDesc.Equals(this.ItemsDesc[ii], StringComparison.OrdinalIgnoreCase);
                if (okFound)
                {
                    mzQ.ItemInt = (int)this.ItemsMzId[ii];
                    // The item's default unit identifier is looked up in UnitsIdent to get that
                    // unit's numeric id. If it is absent, the undefined unit is used while the
                    // item id stays set.
                    int kk = Array.IndexOf(UnitsIdent, this.ItemsDefaultUnit[ii]);
                    mzQ.UnitInt = kk==-1 ? eumQuantity.UnDefined.UnitInt : (int)this.UnitsMzId[kk];
                    // Setting ii to the length ends the loop right after the match, so okFound
                    // keeps its true value; later iterations would otherwise reset it.
                    ii = ItemsDesc.Length;
                }
            }
            // No description matched, so both the item and the unit take the undefined values.
            if(!okFound)
            {
                mzQ.ItemInt = eumQuantity.UnDefined.ItemInt;
                mzQ.UnitInt = eumQuantity.UnDefined.UnitInt;
            }
            return mzQ;
        }
    }
}
