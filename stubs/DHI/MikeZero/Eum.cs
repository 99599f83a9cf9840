// Stand-in for the MIKE SDK's EUM types (DHI.Generic.MikeZero: eumItem, eumUnit, eumQuantity,
// eumUtil). Item and unit texts and the factors to the base units come from the stand-in table
// EUM.xml, which ships beside this library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DHI.Generic.MikeZero
{
    /// <summary>Item codes; the names are those the toolbox writes, other codes come from casts.</summary>
    public enum eumItem { eumIRainfall = 100002 }

    /// <summary>Unit codes; the names are those the toolbox writes, other codes come from casts.</summary>
    public enum eumUnit { eumUmeter = 1000, eumUinch = 1003, eumUsec = 6000 }

    /// <summary>An item with its unit, as integer codes of the EUM.xml table.</summary>
    public class eumQuantity
    {
        /// <summary>Undefined item and unit.</summary>
        public eumQuantity()
        {
            ItemInt = EumTable.UndefinedItem;
            UnitInt = EumTable.UndefinedUnit;
        }

        /// <summary>The item in its base (SI) unit.</summary>
        public eumQuantity(eumItem item)
        {
            ItemInt = (int)item;
            UnitInt = EumTable.BaseUnit(ItemInt);
        }

        public static eumQuantity Create(eumItem item, eumUnit unit) => new eumQuantity { ItemInt = (int)item, UnitInt = (int)unit };

        public static eumQuantity UnDefined => new eumQuantity();

        public int ItemInt { get; set; }
        public int UnitInt { get; set; }
        public eumItem Item => (eumItem)ItemInt;
        public eumUnit Unit => (eumUnit)UnitInt;
        public string ItemDescription => EumTable.Item(ItemInt, "Description");
        public string UnitDescription => EumTable.Unit(UnitInt, "Description");
        public string UnitAbbreviation => EumTable.Unit(UnitInt, "Abbreviation");

        public override string ToString() => ItemDescription + " (" + UnitAbbreviation + ")";
    }

    public static class eumUtil
    {
        /// <summary>The value in the base (SI) unit of the unit's kind, e.g. 1 inch gives 0.0254 (m).</summary>
        public static double ConvertToBase(eumUnit unit, double value) =>
            value * double.Parse(EumTable.Unit((int)unit, "ToBase"), CultureInfo.InvariantCulture);
    }

    /// <summary>The rows of EUM.xml (beside this library), by code: units and items.</summary>
    internal static class EumTable
    {
        internal const int UndefinedItem = 100000, UndefinedUnit = 0;
        static Dictionary<int, XmlElement> units, items;
        static readonly Dictionary<string, int> unitIds = new Dictionary<string, int>();

        static void Load()
        {
            if (units != null) return;
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Path.GetDirectoryName(typeof(EumTable).Assembly.Location), "EUM.xml"));
            units = Rows(doc, "Units");
            items = Rows(doc, "Items");
            foreach (var u in units) unitIds[u.Value.GetAttribute("Ident")] = u.Key;
        }

        static Dictionary<int, XmlElement> Rows(XmlDocument doc, string table)
        {
            var rows = new Dictionary<int, XmlElement>();
            foreach (XmlElement row in doc.SelectNodes("/*/*[@Name='" + table + "']/Rows/*"))
                rows[int.Parse(row.GetAttribute("Id"), CultureInfo.InvariantCulture)] = row;
            return rows;
        }

        /// <summary>An attribute of a unit row; unknown codes throw.</summary>
        internal static string Unit(int id, string attribute) { Load(); return units[id].GetAttribute(attribute); }

        internal static string Item(int id, string attribute) { Load(); return items[id].GetAttribute(attribute); }

        /// <summary>The first allowed unit of an item, which the table lists in its base (SI) unit.</summary>
        internal static int BaseUnit(int item) => unitIds[Item(item, "AllowedUnits").Split(';')[0]];

        internal static int DefaultUnit(int item) => unitIds[Item(item, "DefaultUnit")];
    }
}
