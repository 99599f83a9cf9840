/*
 * Reads and writes a text file of cross sections, kept as an array of MIKE11_Xsection objects.
 * Read opens FilePath/FileName and hands the same reader to one section object repeatedly,
 * appending a copy of each section it parses. Write asks before overwriting unless forced, then
 * has each section write itself to one stream. Both methods can drive an optional toolbar progress
 * bar and return the text collected in sMessages.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EvnoMex
{
    public class MIKE11_XNS_raw_file
    {
        public string FileName;
        public string FilePath;
        public bool OkRead;
        public string sMessages;
        /// <summary>
        /// Both methods use the bar whenever this flag is true, so it must only be set together
        /// with ToolStripProgressBar1.
        /// </summary>
        public bool OkToolStripProgressBar;
        public ToolStripProgressBar ToolStripProgressBar1;
        public bool OkWriteTest;
        public MIKE11_Xsection[] XSa;


        public MIKE11_XNS_raw_file()
        {
            FileName = "";
            FilePath = "";
            OkRead = false;
            sMessages = "";
            OkToolStripProgressBar = false;
            ToolStripProgressBar1 = null;
            OkWriteTest = true;
            XSa = new MIKE11_Xsection[0];
        }
        /// <summary>
        /// Copies the array and each section through its own Copy, but shares the progress bar
        /// control.
        /// </summary>
        public MIKE11_XNS_raw_file Copy()
        {
            MIKE11_XNS_raw_file Xns = new MIKE11_XNS_raw_file
            {
                FileName = FileName,
                FilePath = FilePath,
                OkRead = OkRead,
                sMessages = sMessages,
                OkToolStripProgressBar = OkToolStripProgressBar,
                ToolStripProgressBar1 = ToolStripProgressBar1,
                OkWriteTest = OkWriteTest,
                XSa = new MIKE11_Xsection[XSa.Length]
            };
            for (int i = 0; i < XSa.Length; i++)
                Xns.XSa[i] = XSa[i].Copy();
            return Xns;
        }

        public string Read(string sPath, string sFile)
        {
            FileName = sFile;
            FilePath = sPath;
            return Read();
        }
        public string Read()
        {
            if (OkToolStripProgressBar)
            {
                ToolStripProgressBar1.Maximum = 100;
                ToolStripProgressBar1.Value = 0;
            }

            sMessages = "";
            OkRead = false;
            // Earlier sections are cleared first, so after an exception XSa holds only what was
            // parsed before it.
            XSa = new MIKE11_Xsection[0];
            string path = Path.Combine(FilePath, FileName);
            FileInfo fi = new FileInfo(path); // to obtain file size
            try
            {
                StreamReader sr = new StreamReader(path, Encoding.Default, true);
                MIKE11_Xsection XS = new MIKE11_Xsection
                {
                    OkRead = true
                };
                // Reading continues while text remains and either the last section parsed or no
                // message came back.
                while (sr.Peek() != -1 && ( XS.OkRead || sMessages.Length == 0))
                {
                    // XS is reused for every section, which is why AppendXNS stores a copy.
                    sMessages = XS.Read(sr);
                    if (XS.OkRead)
                    {
                        AppendXNS(XS);
                        if (OkToolStripProgressBar)
                        {
                            // Progress is bytes consumed over file size: position 5000 in a
                            // 20000-byte file shows 25. The base stream position can run ahead of
                            // parsing because of buffering.
                            ToolStripProgressBar1.Value = (int)(sr.BaseStream.Position * 100 / fi.Length);
                        }
                    }
                }
                OkRead = XS.OkRead || sMessages.Length == 0;
                sr.Close();
            }
            catch (Exception ex)
            {
                // An exception leaves OkRead false and replaces any parser message.
                sMessages = "  Error while reading the file. " + ex.Message;
            }
            return sMessages;
        }
        public void AppendXNS(MIKE11_Xsection XS)
        {
            // The array grows by one on every call.
            int n = XSa.Length;
            MIKE11_Xsection[] XSb = new MIKE11_Xsection[n + 1];
            for (int i = 0; i < n; i++)
                XSb[i] = XSa[i];
            XSb[n] = XS.Copy();
            XSa = XSb;
        }
        public void DeleteXNS(int kd)
        {
            // Drops entry kd and shifts later ones down: a length of 4 with kd 1 keeps old entries
            // 0, 2 and 3. kd must be a valid index.
            int n = XSa.Length - 1;
            MIKE11_Xsection[] XSb = new MIKE11_Xsection[n];
            for (int i = 0; i < kd; i++)
                XSb[i] = XSa[i];
            for (int i = kd; i < n; i++)
                XSb[i] = XSa[i + 1];
            XSa = XSb;
        }

        /// <summary>
        /// Returns a fixed text when the user declines to overwrite. Otherwise it returns
        /// sMessages, which gets set here only when writing throws.
        /// </summary>
        public string Write(bool okForceOverWrite)
        {
            string path = Path.Combine(FilePath, FileName);
            if (!okForceOverWrite && File.Exists(path))
            {
                if (MessageBox.Show("Do you want to overwrite the file " + FileName + Environment.NewLine + "at " + FilePath,
                        "Overwrite file notification",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    return "Xns11 raw file overwriting aborted!";
            }


            if (OkToolStripProgressBar)
            {
                ToolStripProgressBar1.Maximum = 100;
                ToolStripProgressBar1.Value = 0;
            }

            try
            {
                // false truncates any existing file.
                StreamWriter sr = new StreamWriter(path,false);

                for (int i=0; i< XSa.Length; i++)
                {
                    if (XSa[i] != null)
                        XSa[i].Write(sr);

                    if (OkToolStripProgressBar)
                        ToolStripProgressBar1.Value = ToolStripProgressBar1.Maximum*(i + 1) / XSa.Length;
                }

                sr.Close();
            }
            catch (Exception ex)
            {
                sMessages = "Error while writing the xns11 raw file. " + ex.Message;
            }
            return sMessages;

        }
    }






}
