using System.Collections.Generic;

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
            foreach (string[] row in CSVModelManager.ReadRows("Business"))
            {
                businessList.Add(new BusinessItem { upgradeCost = new BigNumber().SetNumber(ConvertUtil.Str2Double(row[0]), ConvertUtil.Str2Int(row[1])) });
            }
        }
    }
}
