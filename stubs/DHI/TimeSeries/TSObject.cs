// Stand-in for the MIKE SDK's time series object (DHI.TimeSeries: TSObject and its connection,
// time and items). Save writes a dfs0 file through the dfs stand-in (DfsBuilder).
using System;
using System.Collections.Generic;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace DHI.TimeSeries
{
    public enum TimeType { Equidistant_Calendar, Non_Equidistant_Calendar }

    public enum ItemDataType { Type_Float }

    /// <summary>Mean_Step_Accumulated is written as the dfs value type MeanStepBackward.</summary>
    public enum ItemValueType { Mean_Step_Accumulated }

    public class TSObject
    {
        internal readonly List<TSItem> Items = new List<TSItem>();

        public TSObject() { Connection = new TSConnection(this); }

        public double DeleteValue { get; set; } = -1e-35;
        /// <summary>Not kept: the dfs0 calendar axis knows its own days.</summary>
        public int NrDaysInYear { set { } }
        public TSConnection Connection { get; }
        public TSTime Time { get; } = new TSTime();

        /// <summary>Adds an item; its number is 1-based.</summary>
        public void NewItem(out int itemNr)
        {
            Items.Add(new TSItem());
            itemNr = Items.Count;
        }

        public TSItem Item(int itemNr) => Items[itemNr - 1];
    }

    public class TSConnection
    {
        readonly TSObject ts;

        internal TSConnection(TSObject ts) { this.ts = ts; }

        public string FilePath { internal get; set; }
        /// <summary>Kept as the file's application title.</summary>
        public string Bridge { internal get; set; }
        public string FileTitle { internal get; set; }

        /// <summary>Writes the series as a float dfs0 file at FilePath; steps without a value get the delete value.</summary>
        public void Save()
        {
            DateTime[] dates = ts.Time.Dates;
            var factory = new DfsFactory();
            DfsBuilder builder = DfsBuilder.Create(FileTitle, Bridge, 1);
            builder.SetGeographicalProjection(factory.CreateProjectionUndefined());
            builder.SetTemporalAxis(ts.Time.TimeType == TimeType.Equidistant_Calendar
                ? factory.CreateTemporalEqCalendarAxis(eumUnit.eumUsec, dates[0], 0, dates.Length > 1 ? (dates[1] - dates[0]).TotalSeconds : 0)
                : factory.CreateTemporalNonEqCalendarAxis(eumUnit.eumUsec, dates[0]));
            builder.DeleteValueFloat = (float)ts.DeleteValue;
            builder.DeleteValueDouble = ts.DeleteValue;
            foreach (TSItem item in ts.Items)
            {
                DfsDynamicItemBuilder ib = builder.CreateDynamicItemBuilder();
                ib.Set(item.Name, item.Quantity, DfsSimpleType.Float);
                ib.SetValueType(DataValueType.MeanStepBackward);
                builder.AddDynamicItem(ib.GetDynamicItemInfo());
            }
            builder.CreateFile(FilePath);
            IDfsFile file = builder.GetFile();
            for (int k = 0; k < ts.Time.NrTimeSteps; k++)
                foreach (TSItem item in ts.Items)
                    file.WriteItemTimeStepNext((dates[k] - dates[0]).TotalSeconds,
                        new[] { item.Values.TryGetValue(k + 1, out float v) ? v : (float)ts.DeleteValue });
            file.Close();
        }
    }

    public class TSTime
    {
        internal DateTime[] Dates;

        public TimeType TimeType { internal get; set; }
        public int NrTimeSteps { internal get; set; }
        public void SetTime(DateTime[] dates) => Dates = (DateTime[])dates.Clone();
    }

    public class TSItem
    {
        internal readonly Dictionary<int, float> Values = new Dictionary<int, float>();
        internal eumQuantity Quantity = new eumQuantity();

        /// <summary>Float, the only type: every item is written as float.</summary>
        public ItemDataType DataType { set { } }
        /// <summary>Mean_Step_Accumulated, the only type: written as MeanStepBackward.</summary>
        public ItemValueType ValueType { set { } }
        public string Name { internal get; set; }

        /// <summary>The item by its EUM code, in the item's default unit of EUM.xml.</summary>
        public void SetItemEumType(int item) => Quantity = new eumQuantity { ItemInt = item, UnitInt = EumTable.DefaultUnit(item) };

        public void SetDataForTimeStepNr(int timeStepNr, float value) => Values[timeStepNr] = value;
    }
}
