using System.Collections.Generic;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The gold miner's businesses, one per row of Resources/Config/Business.csv (its upgrade
    /// cost as number and unit).
    /// </summary>
    public class BusinessManager : Singleton<BusinessManager>
    {
        public List<BusinessItem> businessList = new List<BusinessItem>();

        public BusinessManager()
        {
            string[] lines = Resources.Load<TextAsset>("Config/Business").text.Replace("\r", string.Empty).Split('\n');
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length > 0)
                {
                    string[] row = lines[i].Split(',');
                    businessList.Add(new BusinessItem { upgradeCost = new BigNumber().SetNumber(ConvertUtil.Str2Double(row[0]), ConvertUtil.Str2Int(row[1])) });
                }
            }
        }
    }
}
