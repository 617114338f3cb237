/*
 * Reads the product list from JSON once, when the instance is built, and splits it by
 * isLimitedOffer into two lists that keep file order. BuyProduct asks PlatfromHelper to buy the
 * product's id, and its callback acts only on PurchaseResult.ok. A limited offer then adds gold
 * from props[0] and money from props[1] before the diamonds. Every product adds diamondNum,
 * through DiamondDataManager, so DIAMOND_CHANGED is sent.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The store's products from Resources/Config/MinerProduct.json, bought through the platform
    /// store; a paid purchase adds what the product gives.
    /// </summary>
    public class ProductsManager : Singleton<ProductsManager>
    {
        private readonly List<ProductModel> diamondProductList = new List<ProductModel>();
        private readonly List<ProductModel> limiteOfferProductList = new List<ProductModel>();

        public ProductsManager()
        {
            string json = Resources.Load<TextAsset>("Config/MinerProduct").text;
            foreach (ProductModel product in JsonMapper.ToObject<List<ProductModel>>(json))
            {
                (product.isLimitedOffer ? limiteOfferProductList : diamondProductList).Add(product);
            }
        }

        public List<ProductModel> DiamondProductList
        {
            get { return diamondProductList; }
        }

        public List<ProductModel> LimiteOfferProductList
        {
            get { return limiteOfferProductList; }
        }

        public void BuyProduct(ProductModel product)
        {
            PlatfromHelper.Instance.PurchaseItem(product.productId, 0, (result, id) =>
            {
                if (result != PlatfromHelper.PurchaseResult.ok)
                {
                    return;
                }
                if (product.isLimitedOffer)
                {
                    // A limited offer needs at least two props, with gold first and money second.
                    // With fewer, this throws inside the callback after the purchase has already
                    // succeeded.
                    Singleton<GoldDataManager>.Instance.AddUserGold(new BigNumber().SetNumber(product.props[0].num));
                    Singleton<MoneyDataManager>.Instance.AddMoneyData(new BigNumber().SetNumber(product.props[1].num));
                }
                Singleton<DiamondDataManager>.Instance.AddDiamond(product.diamondNum);
            });
        }
    }
}
