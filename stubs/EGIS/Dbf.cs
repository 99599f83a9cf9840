// Stands in for EGIS.ShapeFileLib (not served): the DBF attribute table, read and written as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EGIS.ShapeFileLib
{
    /// <summary>dBase field types; Number and Numeric are both 'N' (003 writes one, 013 the other).</summary>
    public enum DbfFieldType
    {
        Character = 'C', Number = 'N', Numeric = 'N', Logical = 'L', Date = 'D', FloatingPoint = 'F'
    }

    public struct DbfFieldDesc
    {
        public string FieldName { get; set; }
        public DbfFieldType FieldType { get; set; }
        public int FieldLength { get; set; }
        public int DecimalCount { get; set; }
    }

    /// <summary>The field descriptions of a DBF file.</summary>
    public class DbfRecordHeader
    {
        private readonly DbfFieldDesc[] _fields;

        internal DbfRecordHeader(DbfFieldDesc[] fields)
        {
            _fields = fields;
        }

        public DbfFieldDesc[] GetFieldDescriptions()
        {
            return (DbfFieldDesc[])_fields.Clone();
        }
    }

    /// <summary>Reads a whole DBF file at once: its fields and every value as text trimmed of blanks.</summary>
    public class DbfReader
    {
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public DbfReader(string dbfPath)
        {
            byte[] b = File.ReadAllBytes(Files.Need(dbfPath));
            int count = BitConverter.ToInt32(b, 4);
            int headerLength = BitConverter.ToUInt16(b, 8);
            int recordLength = BitConverter.ToUInt16(b, 10);
            var fields = new List<DbfFieldDesc>();
            for (int p = 32; p + 32 <= headerLength && b[p] != 0x0D; p += 32)
            {
                fields.Add(new DbfFieldDesc
                {
                    FieldName = Latin1.GetString(b, p, 11).Split('\0')[0],
                    FieldType = (DbfFieldType)b[p + 11],
                    FieldLength = b[p + 16],
                    DecimalCount = b[p + 17]
                });
            }
            Records = new string[count][];
            for (int r = 0; r < count; r++)
            {
                int p = headerLength + r * recordLength + 1; // after the deletion flag
                Records[r] = new string[fields.Count];
                for (int f = 0; f < fields.Count; f++)
                {
                    Records[r][f] = Latin1.GetString(b, p, fields[f].FieldLength).Trim(' ', '\0');
                    p += fields[f].FieldLength;
                }
            }
            DbfRecordHeader = new DbfRecordHeader(fields.ToArray());
        }

        public DbfRecordHeader DbfRecordHeader { get; }

        /// <summary>Records[record][field].</summary>
        internal string[][] Records { get; }

        /// <summary>The file was read whole and closed by the constructor.</summary>
        public void Close()
        {
        }
    }

    /// <summary>
    /// Writes the DBF of a new shapefile: each value is the caller's string, left-aligned, padded
    /// with blanks or cut to the field length, numeric fields too. A field of length 0 (an empty
    /// column in 011 and 018) is written with length 1, the least dBase allows.
    /// </summary>
    internal class DbfWriter
    {
        private readonly FileStream _stream;
        private readonly DbfFieldDesc[] _fields;

        internal DbfWriter(string path, DbfFieldDesc[] fields)
        {
            _fields = (DbfFieldDesc[])fields.Clone();
            int recordLength = 1;
            for (int i = 0; i < _fields.Length; i++)
            {
                _fields[i].FieldLength = Math.Min(254, Math.Max(1, _fields[i].FieldLength));
                recordLength += _fields[i].FieldLength;
            }
            int headerLength = 32 + 32 * _fields.Length + 1;
            byte[] h = new byte[headerLength];
            DateTime now = DateTime.Now;
            h[0] = 0x03;
            h[1] = (byte)(now.Year - 1900);
            h[2] = (byte)now.Month;
            h[3] = (byte)now.Day;
            BitConverter.GetBytes((ushort)headerLength).CopyTo(h, 8);
            BitConverter.GetBytes((ushort)recordLength).CopyTo(h, 10);
            for (int i = 0; i < _fields.Length; i++)
            {
                int p = 32 + 32 * i;
                string name = _fields[i].FieldName ?? "";
                Encoding.ASCII.GetBytes(name.Length > 10 ? name.Substring(0, 10) : name).CopyTo(h, p);
                h[p + 11] = (byte)_fields[i].FieldType;
                h[p + 16] = (byte)_fields[i].FieldLength;
                h[p + 17] = (byte)_fields[i].DecimalCount;
            }
            h[headerLength - 1] = 0x0D;
            _stream = new FileStream(path, FileMode.Create, FileAccess.Write);
            _stream.Write(h, 0, h.Length);
        }

        internal int FieldCount => _fields.Length;

        internal int Count { get; private set; }

        internal void Write(string[] values)
        {
            var sb = new StringBuilder(" "); // not deleted
            for (int i = 0; i < _fields.Length; i++)
            {
                string v = values[i] ?? "";
                int n = _fields[i].FieldLength;
                sb.Append(v.Length > n ? v.Substring(0, n) : v.PadRight(n));
            }
            byte[] b = DbfReader.Latin1.GetBytes(sb.ToString());
            _stream.Write(b, 0, b.Length);
            Count++;
        }

        internal void Close()
        {
            _stream.WriteByte(0x1A);
            _stream.Position = 4;
            _stream.Write(BitConverter.GetBytes(Count), 0, 4);
            _stream.Dispose();
        }
    }
}
