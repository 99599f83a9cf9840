/*
 * Keeps the cross sections of one text file as an array and reads or writes them in sequence. Read
 * parses them one after another with a single MIKE11_Xsection instance, appending XS.Copy() after
 * each successful parse, and stops at end of stream or at a failed parse that returns a message.
 * Write can ask before overwriting and writes each non-null section. Both methods drive a
 * ToolStripProgressBar when OkToolStripProgressBar is set and report exceptions through sMessages.
 */
namespace EvnoMex
{
    public class MIKE11_XNS_raw_file
    {
        public string   FileName;
        public string   FilePath;
        public bool     OkRead;
        public string   sMessages;

        public bool     OkToolStripProgressBar;
        public System.Windows.Forms.ToolStripProgressBar 
                        ToolStripProgressBar1;

        public bool     OkWriteTest;

    
        public MIKE11_Xsection[]    XSa;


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
        /// Copies each cross section through its own Copy, while the progress bar reference is
        /// shared with the original.
        /// </summary>
        public MIKE11_XNS_raw_file Copy()
        {
            MIKE11_XNS_raw_file tmp = new MIKE11_XNS_raw_file();
            tmp.FileName = FileName;
            tmp.FilePath = FilePath;
            tmp.OkRead = OkRead;
            tmp.sMessages = sMessages;
            tmp.OkToolStripProgressBar = OkToolStripProgressBar;
            tmp.ToolStripProgressBar1 = ToolStripProgressBar1;
            tmp.OkWriteTest = OkWriteTest;

            tmp.XSa = new MIKE11_Xsection[XSa.Length];
            for (int k = 0; k < XSa.Length; k++) tmp.XSa[k] = XSa[k].Copy();

            return tmp;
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
            XSa = new MIKE11_Xsection[0];


            string fname = System.IO.Path.Combine(FilePath, FileName);
            System.IO.FileInfo fInfo = new System.IO.FileInfo(fname);


            try
            {
                System.IO.StreamReader rd = new System.IO.StreamReader(fname,
                    System.Text.Encoding.Default, true);

                MIKE11_Xsection XS = new MIKE11_Xsection();
                XS.OkRead = true;
                // Keeps reading while data remains and either the last parse succeeded or it
                // produced no message; a failed parse with a message ends the loop.
                while (rd.Peek() != -1 && (XS.OkRead || sMessages.Length == 0))
                {
                    sMessages = XS.Read(rd);

                    if (XS.OkRead)
                    {
                        AppendXNS(XS);

                        if (OkToolStripProgressBar)
                        {
                            // Percentage of bytes consumed; the reader's buffering can put
                            // BaseStream.Position ahead of what has been parsed.
                            ToolStripProgressBar1.Value = (int)(rd.BaseStream.Position * 100 / fInfo.Length);
                        }
                    }
                }

                // The read counts as successful if the last parse succeeded or left no message;
                // after an exception OkRead stays false from the reset above.
                OkRead = XS.OkRead || sMessages.Length == 0;

                rd.Close();
            }
            catch (System.Exception e)
            {
                sMessages = "  Error while reading the file. " + e.Message;
            }




            return sMessages;
        }


        /// <summary>
        /// Grows the array by one and stores XS.Copy() rather than XS itself, so the caller can
        /// reuse its instance, as Read does.
        /// </summary>
        public void AppendXNS(MIKE11_Xsection XS)
        {
            int n = XSa.Length;
            MIKE11_Xsection[] tmp = new MIKE11_Xsection[n + 1];
            for (int k = 0; k < n; k++) tmp[k] = XSa[k];
            tmp[n] = XS.Copy();
            XSa = tmp;
        }
        /// <summary>
        /// Removes index k by copying the elements before and after it into an array one shorter; k
        /// must lie in 0 to Length - 1.
        /// </summary>
        public void DeleteXNS(int k)
        {
            int n = XSa.Length - 1;
            MIKE11_Xsection[] tmp = new MIKE11_Xsection[n];
            for (int k1 = 0; k1 < k; k1++) tmp[k1] = XSa[k1];
            for (int k1 = k; k1 < n; k1++) tmp[k1] = XSa[k1 + 1];
            XSa = tmp;
        }



        public string Write(bool okForceOverWrite)
        {
            string fname = System.IO.Path.Combine(FilePath, FileName);

            // Unless forced, an existing file is overwritten only after a Yes in the dialog; No
            // returns a message without writing.
            if (!okForceOverWrite)
            {
                if (System.IO.File.Exists(fname))
                {
                    if (System.Windows.Forms.MessageBox.Show("Do you want to overwrite the file " + FileName +
                        System.Environment.NewLine + "at " + FilePath, "Overwrite file notification",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Information)
                        == System.Windows.Forms.DialogResult.No) return "Xns11 raw file overwriting aborted!";
                }
            }


            if (OkToolStripProgressBar)
            {
                ToolStripProgressBar1.Maximum = 100;
                ToolStripProgressBar1.Value = 0;
            }

            try
            {
                System.IO.StreamWriter wr =
                    new System.IO.StreamWriter(fname, false);

                for (int k = 0; k < XSa.Length; k++)
                {
                    if (XSa[k] != null) XSa[k].Write(wr);

                    // Progress is the share of sections written, so 3 of 12 gives 25.
                    if (OkToolStripProgressBar) ToolStripProgressBar1.Value
                        = ToolStripProgressBar1.Maximum * (k + 1) / XSa.Length;
                }

                wr.Close();
            }
            catch (System.Exception e)
            {
                sMessages = "Error while writing the xns11 raw file. " + e.Message;
            }


            // Write sets sMessages only on an exception; otherwise the message last stored in it
            // is returned.
            return sMessages;
        }

    }
}
