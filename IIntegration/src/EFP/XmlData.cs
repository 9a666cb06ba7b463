using System.Collections.Generic;

namespace Syvetix.EFP
{
    /// <summary>
    /// 1099 box codes by form type, the box's TFC code and tax year. The table's data is not part of this
    /// source; it starts empty and is filled by whoever holds the year's form boxes.
    /// </summary>
    public static class XmlData
    {
        public static Dictionary<TypeTFCBoxCodeYearKey, MagDataSet.AtlasFormBoxesMapping> Ten99TFCBoxCodeMapping = new Dictionary<TypeTFCBoxCodeYearKey, MagDataSet.AtlasFormBoxesMapping>();

        public class TypeTFCBoxCodeYearKey
        {
            public string Type { get; private set; }
            public string TFCBoxCode { get; private set; }
            public int Year { get; private set; }

            public TypeTFCBoxCodeYearKey(string type, string tfcBoxCode, int year)
            {
                Type = type;
                TFCBoxCode = tfcBoxCode;
                Year = year;
            }

            public override bool Equals(object obj)
            {
                TypeTFCBoxCodeYearKey other = obj as TypeTFCBoxCodeYearKey;
                return other != null && other.Type == Type && other.TFCBoxCode == TFCBoxCode && other.Year == Year;
            }

            public override int GetHashCode()
            {
                return (Type + "~" + TFCBoxCode + "~" + Year).GetHashCode();
            }
        }
    }
}
