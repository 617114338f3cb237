using System.Collections.Generic;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// A store product: a diamond pack, or a limited offer whose props give gold (first) and
    /// money (second) besides the diamonds.
    /// </summary>
    public class ProductModel
    {
        public class PropItem
        {
            public int num;
        }

        public string productId;
        public bool isLimitedOffer;
        public int diamondNum;
        public string price;
        public List<PropItem> props = new List<PropItem>();
    }
}
