/*
 * Reads the binary results file that SWMM writes. A fixed trailer and header give object counts
 * and section positions, a name section holds object IDs, and the output section holds one
 * fixed-size record per reporting period. ReadOutputVariables, or IsValidFile which calls it, must
 * run first, because every offset below is computed from the counts and positions it stores. The
 * Read... methods each open a fresh stream at the computed byte offset, read, and close it again.
 * The Seek... methods reuse a reader already opened through OutOpen(), and the caller ends such a
 * batch with OutClose(); failures while opening or reading the variables are kept as a message for
 * GetErrorMsg rather than thrown.
 */
using System;
using System.IO;

namespace EvnoMex
{
    public class SWMM5_OUT
    {
        // To read the binary file format of SWMM .out Output .OUT as
        // written in the SWMM5.1.013 project

        private string fileName;
        /// <summary>
        /// Reader over outData; it is replaced on every OutOpen, and OutClose closes it together
        /// with its stream.
        /// </summary>
        private BinaryReader br;
        private FileStream outData;
        /// <summary>
        /// Byte positions of the ID, input and output sections, read from the file's trailer;
        /// OutputStartPos is where the record for period 0 begins.
        /// </summary>
        private int IDStartPos;
        private int InputStartPos;
        private int OutputStartPos;
        private int Nperiods;
        private int ErrorCode;
        /// <summary>
        /// MagicNumber comes from the trailer and MagicStart from the header; IsValidFile requires
        /// the two to be equal.
        /// </summary>
        private int MagicNumber;
        private int MagicStart;
        private int versionnum;
        private int flowunits;
        private int nSub;
        private int nNode;
        private int nLink;
        private int nPollut;
        /// <summary>
        /// Size in bytes of one period's record, used as the stride between periods.
        /// </summary>
        private int Offset1;
        /// <summary>
        /// Number of 4-byte values stored for each subcatchment, node and link in a record: a fixed
        /// count plus one per pollutant.
        /// </summary>
        private int nSubVals;
        private int nNodeVals;
        private int nLinkVals;
        private string[] SubNames;
        private string[] NodeNames;
        private string[] LinkNames;
        private string[] PollutNames;
        private string ErrorMsg;
        /// <summary>
        /// Set only after ReadOutputVariables succeeds; IsValidFile uses it to read the variables
        /// once, on demand.
        /// </summary>
        private bool okVariables;

        public SWMM5_OUT(string fN)
        {
            fileName = fN;
            ErrorMsg = "";
            okVariables = false;
        }

        /// <summary>
        /// Opens a new read-only stream and reader positioned at offset relative to origin, for
        /// example -24 from End to reach the trailer. Only IOException is caught; it becomes
        /// ErrorMsg and a false result.
        /// </summary>
        private bool OutOpen(int offset, SeekOrigin origin)
        {
            // Only used when we are reading the output binary

            try
            {
                outData = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                outData.Seek(offset, origin);

                br = new BinaryReader(outData);

                return true;
            }
            catch (IOException e)
            {
                ErrorMsg = ".out File couldn't be opened. Error: " +  e.Message;
                return false;
            }
        }

        /// <summary>
        /// Opens the file at byte 0; this is the call the Seek... methods expect to have been made
        /// beforehand.
        /// </summary>
        public bool OutOpen()
        {
            return OutOpen(0,origin:SeekOrigin.Begin);
        }

        public void OutClose()
        {
            br.Close();
        }

        #region  ------------ READ OUTPUT PARAMETERS ----------------

        /// <summary>
        /// Reads the six-int32 trailer from the last 24 bytes and the seven-int32 header from byte
        /// 0, then derives the per-object value counts and the record size. Any exception becomes
        /// ErrorMsg and a false result, leaving okVariables unset.
        /// </summary>
        public bool ReadOutputVariables()
        {

            try
            {
                bool okO = OutOpen(-24, SeekOrigin.End);
                if (!okO) return false;
                IDStartPos = br.ReadInt32();
                InputStartPos = br.ReadInt32();
                OutputStartPos = br.ReadInt32();
                Nperiods = br.ReadInt32();
                ErrorCode = br.ReadInt32();
                MagicNumber = br.ReadInt32();
                OutClose();

                okO = OutOpen();
                if (!okO) return false;
                MagicStart = br.ReadInt32();
                versionnum = br.ReadInt32();
                flowunits = br.ReadInt32();
                nSub = br.ReadInt32();
                nNode = br.ReadInt32();
                nLink = br.ReadInt32();
                nPollut = br.ReadInt32();
                OutClose();

                // The fixed counts per object type are 8, 6 and 5, each grown by the pollutant
                // count; with nPollut = 2, each subcatchment carries 10 values.
                nSubVals = 8 + nPollut;
                nNodeVals = 6 + nPollut;
                nLinkVals = 5 + nPollut;

                // A record is an 8-byte date plus 4 bytes per value for all subcatchments, nodes,
                // links and 15 system values. For example, nSub=2, nNode=3, nLink=1 and nPollut=0
                // give 8 + 4*(16+18+5+15) = 224 bytes.
                Offset1 = 8 + 4 * (nSub * nSubVals + nNode * nNodeVals + nLink * nLinkVals + 15);
                okVariables = true;
                return true;
            }
            catch(Exception e)
            {
                ErrorMsg = "Read Error: " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Accepts a file only if its header and trailer magic numbers match, its version number
        /// lies in 51000..51999 and its stored error code is 0. It reads the variables first if
        /// that has not happened yet.
        /// </summary>
        public bool IsValidFile()
        {
            if (!okVariables) ReadOutputVariables();
            if(!okVariables) return false;
            if (MagicNumber != MagicStart) return false;
            if ((versionnum < 51000) || (versionnum > 51999)) return false;
            if (ErrorCode != 0) return false;
            return true;
        }

        /// <summary>
        /// The name section starts right after the seven header ints, at byte 28. It holds, in
        /// order, subcatchment, node, link and pollutant names, each a length-prefixed run of
        /// characters, and the counts from ReadOutputVariables decide how many are read per group.
        /// </summary>
        public void ReadObjectNames()
        {
            int namelen;
            OutOpen(7*4, SeekOrigin.Begin);
            SubNames = new string[nSub];
            for(int i = 0;i<nSub;i++)
            {
                namelen = br.ReadInt32();
                SubNames[i] = new string(br.ReadChars(namelen));
            }
            NodeNames = new string[nNode];
            for (int i = 0; i < nNode; i++)
            {
                namelen = br.ReadInt32();
                NodeNames[i] = new string(br.ReadChars(namelen));
            }
            LinkNames = new string[nLink];
            for (int i = 0; i < nLink; i++)
            {
                namelen = br.ReadInt32();
                LinkNames[i] = new string(br.ReadChars(namelen));
            }
            PollutNames = new string[nPollut];
            for (int i = 0; i < nPollut; i++)
            {
                namelen = br.ReadInt32();
                PollutNames[i] = new string(br.ReadChars(namelen));
            }
            OutClose();
        }

        #endregion

        #region --------------  READ AND PARSE TIME STEP DATA -------------------

        /// <summary>
        /// Jumps to the start of each period record by the Offset1 stride and reads only its
        /// leading date double, which is converted as an OLE Automation date.
        /// </summary>
        public DateTime[] ReadAllTimeSteps()
        {
            OutOpen(OutputStartPos, SeekOrigin.Begin);

            DateTime[] TS = new DateTime[Nperiods];
            int x;
            for (int Tstep = 0; Tstep < Nperiods; Tstep++)
            {
                x = OutputStartPos + Tstep * Offset1;
                br.BaseStream.Seek(x, SeekOrigin.Begin);
                TS[Tstep] = DateTime.FromOADate(br.ReadDouble());
            }

            OutClose();

            return TS;
        }

        /// <summary>
        /// Time of the first reporting period.
        /// </summary>
        public DateTime ReadExtractionStartTime()
        {
            return DateTime.FromOADate(ReadNthTimeStep(0));
        }
        
        /// <summary>
        /// Time of the last period, at index Nperiods - 1.
        /// </summary>
        public DateTime ReadExtractionEndTime()
        {
            return DateTime.FromOADate(ReadNthTimeStep(Nperiods-1));
        }

        /// <summary>
        /// Returns the raw date double of period n, without conversion.
        /// </summary>
        public double ReadNthTimeStep(int n)
        {
            int x = OutputStartPos + n * Offset1;
            OutOpen(x, SeekOrigin.Begin);

            double Time = br.ReadDouble();
            OutClose();
            return Time;
        }

        /// <summary>
        /// The offset is the record start, plus 8 date bytes, plus 4 bytes for each value of the
        /// preceding subcatchments. For period 1, iSub 1, nSubVals 8 and Offset1 224, that is
        /// OutputStartPos + 224 + 8 + 32.
        /// </summary>
        public float[] ReadSubDataAtTimeStep(int Timestep,int iSub)
        {
            int x = OutputStartPos + Timestep * Offset1 + 8 + iSub * nSubVals * 4;
            OutOpen(x, SeekOrigin.Begin);

            float[] Res = new float[nSubVals];
            for (int i = 0; i < nSubVals; i++) Res[i] = br.ReadSingle();

            OutClose();
            return Res;
        }

        /// <summary>
        /// Node values follow all subcatchment values in a record. For example, with nSub=2,
        /// nSubVals=8, nNodeVals=6 and Offset1 224, period 2 and iNode 1 give OutputStartPos + 448
        /// + 8 + 4*(16+6) = OutputStartPos + 544.
        /// </summary>
        public float[] ReadNodeDataAtTimeStep(int Timestep,int iNode)
        {
            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub*nSubVals + iNode*nNodeVals);
            OutOpen(x, SeekOrigin.Begin);

            float[] Res = new float[nNodeVals];
            for (int i = 0; i < nNodeVals; i++) Res[i] = br.ReadSingle();

            OutClose();
            return Res;
        }

        /// <summary>
        /// Link values follow all subcatchment and node values in a record.
        /// </summary>
        public float[] ReadLinkDataAtTimeStep(int Timestep,int iLink)
        {
            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub * nSubVals + nNode * nNodeVals + iLink*nLinkVals);
            OutOpen(x, SeekOrigin.Begin);

            float[] Res = new float[nLinkVals];
            for (int i = 0; i < nLinkVals ; i++) Res[i] = br.ReadSingle();

            OutClose();
            return Res;
        }

        /// <summary>
        /// Uses the same offset as ReadSubDataAtTimeStep but reads from the reader already open,
        /// leaving the stream just past this object's values.
        /// </summary>
        public float[] SeekSubDataAtTimeStep(int Timestep, int iSub)
        {
            // BE CAREFUL: DOES NOT OUTOPEN! IMPORTANT TO CALL OUTOPEN() BEFOREHAND!

            int x = OutputStartPos + Timestep * Offset1 + 8 + iSub * nSubVals * 4;
            br.BaseStream.Seek(x, SeekOrigin.Begin);

            float[] Res = new float[nSubVals];
            for (int i = 0; i < nSubVals; i++) Res[i] = br.ReadSingle();

            return Res;
        }

        /// <summary>
        /// Node counterpart of SeekSubDataAtTimeStep; the stream is not closed, so the caller ends
        /// the batch with OutClose.
        /// </summary>
        public float[] SeekNodeDataAtTimeStep(int Timestep, int iNode)
        {
            // BE CAREFUL: DOES NOT OUTOPEN! IMPORTANT TO CALL OUTOPEN() BEFOREHAND!

            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub * nSubVals + iNode * nNodeVals);
            br.BaseStream.Seek(x, SeekOrigin.Begin);

            float[] Res = new float[nNodeVals];
            for (int i = 0; i < nNodeVals; i++) Res[i] = br.ReadSingle();

            return Res;
        }
        
        /// <summary>
        /// Link counterpart; the offsets are absolute from the file start, so these calls may come
        /// in any order.
        /// </summary>
        public float[] SeekLinkDataAtTimeStep(int Timestep, int iLink)
        {
            // BE CAREFUL: DOES NOT OUTOPEN! IMPORTANT TO CALL OUTOPEN() BEFOREHAND!

            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub * nSubVals + nNode * nNodeVals + iLink * nLinkVals);
            br.BaseStream.Seek(x, SeekOrigin.Begin);

            float[] Res = new float[nLinkVals];
            for (int i = 0; i < nLinkVals; i++) Res[i] = br.ReadSingle();

            return Res;
        }

        /// <summary>
        /// Reads a single value, where val indexes within the object's block and so must lie in
        /// 0..nSubVals-1.
        /// </summary>
        public float ReadSubDataAtTimeStep(int Timestep, int iSub, int val)
        {
            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (iSub * nSubVals + val);
            OutOpen(x, SeekOrigin.Begin);

            float Res = br.ReadSingle();

            OutClose();
            return Res;
        }

        /// <summary>
        /// Single node value at index val within that node's nNodeVals block.
        /// </summary>
        public float ReadNodeDataAtTimeStep(int Timestep, int iNode, int val)
        {
            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub * nSubVals + iNode * nNodeVals+val);
            OutOpen(x, SeekOrigin.Begin);

            float Res = br.ReadSingle();

            OutClose();
            return Res;
        }

        /// <summary>
        /// Single link value at index val within that link's nLinkVals block.
        /// </summary>
        public float ReadLinkDataAtTimeStep(int Timestep, int iLink, int val)
        {
            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub * nSubVals + nNode * nNodeVals + iLink * nLinkVals+val);
            OutOpen(x, SeekOrigin.Begin);

            float Res = br.ReadSingle();

            OutClose();
            return Res;
        }

        /// <summary>
        /// Single-value seek versions; they share the open reader, and each one seeks to an
        /// absolute position first.
        /// </summary>
        public float SeekSubDataAtTimeStep(int Timestep, int iSub, int val)
        {
            // BE CAREFUL: DOES NOT OUTOPEN! IMPORTANT TO CALL OUTOPEN() BEFOREHAND!

            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (iSub * nSubVals + val);
            br.BaseStream.Seek(x, SeekOrigin.Begin);

            float Res = br.ReadSingle();
            return Res;
        }

        public float SeekNodeDataAtTimeStep(int Timestep, int iNode, int val)
        {
            // BE CAREFUL: DOES NOT OUTOPEN! IMPORTANT TO CALL OUTOPEN() BEFOREHAND!

            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub * nSubVals + iNode * nNodeVals + val);
            br.BaseStream.Seek(x, SeekOrigin.Begin);

            float Res = br.ReadSingle();
            return Res;
        }
        
        public float SeekLinkDataAtTimeStep(int Timestep, int iLink, int val)
        {
            // BE CAREFUL: DOES NOT OUTOPEN! IMPORTANT TO CALL OUTOPEN() BEFOREHAND!

            int x = OutputStartPos + Timestep * Offset1 + 8 + 4 * (nSub * nSubVals + nNode * nNodeVals + iLink * nLinkVals + val);
            br.BaseStream.Seek(x, SeekOrigin.Begin);

            float Res = br.ReadSingle();
            return Res;
        }

        /// <summary>
        /// Reads the whole output section in one sequential pass, relying on the records being
        /// contiguous. Each period holds one date, then subcatchment, node and link values in
        /// object order, then 15 system values. The loop order must match the file layout, because
        /// no seeking is done between values.
        /// </summary>
        public void ReadAllTimeSeriesData(out DateTime[] TS, out float[,,] SubData, out float[,,] NodeData, out float[,,] LinkData, out float[,] SysData)
        {
            OutOpen(OutputStartPos, SeekOrigin.Begin);

            TS = new DateTime[Nperiods];
            SubData = new float[Nperiods, nSub, nSubVals];
            NodeData = new float[Nperiods, nNode, nNodeVals];
            LinkData = new float[Nperiods, nLink, nLinkVals];
            SysData = new float[Nperiods, 15];

            for (int Tstep = 0; Tstep < Nperiods; Tstep++) // for each time step
            {
                TS[Tstep] = DateTime.FromOADate(br.ReadDouble());
                for (int iSub = 0; iSub < nSub; iSub++)
                {
                    for (int val = 0; val < nSubVals; val++) SubData[Tstep, iSub, val] = br.ReadSingle();
                }
                for (int iNode = 0; iNode < nNode; iNode++)
                {
                    for (int val = 0; val < nNodeVals; val++) NodeData[Tstep, iNode, val] = br.ReadSingle();
                }
                for (int iLink = 0; iLink < nLink; iLink++)
                {
                    for (int val = 0; val < nLinkVals; val++) LinkData[Tstep, iLink, val] = br.ReadSingle();
                }
                // The 15 system values are the same fixed count used in Offset1.
                for(int val=0;val<15;val++) SysData[Tstep, val] = br.ReadSingle();
            }

            OutClose();
        }

        #endregion

        #region  -------- GETTER STUFF -------

        /// <summary>
        /// Getters return stored state: counts are zero before ReadOutputVariables, and name arrays
        /// are null before ReadObjectNames.
        /// </summary>
        public string GetErrorMsg()
        {
            return ErrorMsg;
        }

        public int GetNumNodes()
        {
            return nNode;
        }

        public int GetNumLinks()
        {
            return nLink;
        }

        public int GetNumSubs()
        {
            return nSub;
        }

        public int GetNumPollutes()
        {
            return nPollut;
        }

        public int GetNumPeriods()
        {
            return Nperiods;
        }

        public int GetErrorCode()
        {
            return ErrorCode;
        }

        public int GetVersionNum()
        {
            return versionnum;
        }

        public string[] GetNodeNames()
        {
            return NodeNames;
        }

        public string[] GetLinkNames()
        {
            return LinkNames;
        }

        public string[] GetSubNames()
        {
            return SubNames;
        }

        public string[] GetPollutNames()
        {
            return PollutNames;
        }

        /// <summary>
        /// Index i is zero-based, in file order.
        /// </summary>
        public string GetNthNodeName(int i)
        {
            return NodeNames[i];
        }

        public string GetNthLinkName(int i)
        {
            return LinkNames[i];
        }

        public string GetNthSubName(int i)
        {
            return SubNames[i];
        }

        public string GetNthPollutName(int i)
        {
            return PollutNames[i];
        }

        #endregion

    }
}
