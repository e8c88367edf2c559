/*
 * Builds a three-level lookup of standard settings: IndustryStandard maps an industry name to a
 * CategoryMap, which maps a category to a GoodsMap, which maps a goods name to a list of
 * StandardInfo entries. AddStandardInfo creates missing levels on demand, so callers can insert
 * without checking first.
 */
using System.Collections.Generic;

namespace LanroVel.Models.IndustryApp
{
    public class StandardInfo
    {
        public string UseType { get; set; }
        public int Interval { get; set; }
        public int StartDelay { get; set; }
        public int AlarmDelay { get; set; }
        public string AlarmType { get; set; }
        public float UpperLimit { get; set; }
        public float LowerLimit { get; set; }
        public string StandardName { get; set; }
        public string StandardNo { get; set; }
    }

    internal class GoodsMap
    {
        public Dictionary<string, List<StandardInfo>> Goods = new Dictionary<string, List<StandardInfo>>();
    }

    internal class CategoryMap
    {
        public Dictionary<string, GoodsMap> Category = new Dictionary<string, GoodsMap>();

        /// <summary>
        /// Duplicates are kept: adding the same entry twice for one category and goods appends it
        /// twice. A null category or goods makes the dictionary calls throw.
        /// </summary>
        public void AddStandardInfo(string category, string goods, StandardInfo standardInfo)
        {
            if(!Category.ContainsKey(category))
            {
                Category.Add(category, new GoodsMap());
            }

            if(!Category[category].Goods.ContainsKey(goods))
            {
                Category[category].Goods.Add(goods, new List<StandardInfo>());
            }

            Category[category].Goods[goods].Add(standardInfo);
        }
    }

    internal class IndustryStandard
    {
        public Dictionary<string, CategoryMap> Industry = new Dictionary<string, CategoryMap>();
    }
}
