/*
 * Builds the shop window with two tabs, diamond packs and limited offers, from the product lists
 * held by ProductsManager. InitWindow first copies the lists, then clones one item per product
 * into each tab's table and wires the buttons, so the lists must be set before the views are
 * built. Each clone is named by its list index, and a buy click turns that name back into an index
 * and picks the list by the name of an ancestor object. The diamond balance label is set on open
 * and again whenever a diamond-changed notification arrives.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    public class ChargeView : WindowBase
    {

        [SerializeField] GameObject CloseBtn;
        [SerializeField] GameObject DailyBtn;
        [SerializeField] GameObject DiamondBtn;
        [SerializeField] GameObject LimitedOfferBtn;

        [SerializeField] GameObject DiamondParent;
        [SerializeField] GameObject LimitedOfferParent;
        [SerializeField] GameObject DiamondProductItem;
        [SerializeField] UITable DiamondTable;
        [SerializeField] GameObject LimitedOfferProductItem;
        [SerializeField] UITable LimitedOfferTable;

        [SerializeField] UILabel DiamondNumLabel;

        /// <summary>
        /// References to the manager's lists; the clone names index into these, so they must keep
        /// the order they had when the items were built.
        /// </summary>
        private List<ProductModel> diamondProductList;
        private List<ProductModel> limiteOfferProductList;

        protected override void InitWindow(BaseWindowContextData baseWindowContextData)
        {
            InitData();
            InitView();

            UIEventListener.Get(CloseBtn).onClick = CloseWindow;
            UIEventListener.Get(DiamondBtn).onClick = OnClickTags;
            UIEventListener.Get(LimitedOfferBtn).onClick = OnClickTags;
            UIEventListener.Get(DailyBtn).onClick = OnClickDaily;
        }

        private void OnClickDaily(GameObject go)
        {
            GameUIUtils.OnShowWindow(WindowID.WindowID_SlotView);
        }
        /// <summary>
        /// Shared by both tab buttons: the clicked one shows its panel and background highlight and
        /// the other's are hidden, so exactly one tab is active after a click.
        /// </summary>
        private void OnClickTags(GameObject go)
        {
            
            DiamondParent.SetActive(go == DiamondBtn);
            DiamondBtn.transform.Find("BackGround").gameObject.SetActive(go == DiamondBtn);
            LimitedOfferParent.SetActive(go == LimitedOfferBtn);
            LimitedOfferBtn.transform.Find("BackGround").gameObject.SetActive(go == LimitedOfferBtn);
            
        }

        private void InitData()
        {
            diamondProductList = ProductsManager.Instance.DiamondProductList;
            limiteOfferProductList = ProductsManager.Instance.LimiteOfferProductList;

        }

        private void InitView()
        {
            DiamondParent.SetActive(true);
            LimitedOfferParent.SetActive(false);

            DiamondNumLabel.text = DiamondDataManager.Instance.CurUserDiamond.ToString() ;

            InitDiamondProductView();    
            InitLimiteOfferProduct();
        }

        private void InitDiamondProductView() {
            Debug.Log("diamondProductList.Count   "+ diamondProductList.Count);
            for (int i = 0; i < diamondProductList.Count; i++)
            {
                // The clone is named by its index, e.g. the third product gets "2", which
                // OnClickBuyProduct parses back. Icon names are 1-based, so index 0 uses
                // Diamond_1.
                Transform t = GTTools.Clone(DiamondProductItem.transform, i.ToString());
                UIEventListener.Get(t.gameObject).onClick = OnClickBuyProduct;
                t.transform.Find("DiamondNumLabel").GetComponent<UILabel>().text = string.Format("X{0}", diamondProductList[i].diamondNum);
                t.transform.Find("DiamondPrice").GetComponent<UILabel>().text = string.Format("{0}", diamondProductList[i].price);
                t.transform.Find("DiamondIcon").GetComponent<UISprite>().spriteName = string.Format("Diamond_{0}", i + 1);                
            }
            // Reposition lays out the new clones in the table once all of them have been added.
            DiamondTable.Reposition();
        }

        private void InitLimiteOfferProduct() {
            for (int i = 0; i < limiteOfferProductList.Count; i++)
            {
                Transform t = GTTools.Clone(LimitedOfferProductItem.transform, i.ToString());
                UIEventListener.Get(t.gameObject).onClick = OnClickBuyProduct;
                t.transform.Find("DiamondNumLabel").GetComponent<UILabel>().text = string.Format("X{0}", limiteOfferProductList[i].diamondNum);
                t.transform.Find("DiamondPrice").GetComponent<UILabel>().text = string.Format("{0}", limiteOfferProductList[i].price);
                t.transform.Find("DiamondIcon").GetComponent<UISprite>().spriteName = string.Format("Diamond_{0}", i + 1);
                // Each limited offer needs at least two props: the first fills the gold count and
                // the second the money count.
                t.transform.Find("GoldIcon/Num").GetComponent<UILabel>().text = limiteOfferProductList[i].props[0].num.ToString();
                t.transform.Find("MoneyIcon/Num").GetComponent<UILabel>().text = limiteOfferProductList[i].props[1].num.ToString();
            }
            LimitedOfferTable.Reposition();
        }

        /// <summary>
        /// The item's name gives the list index and its great-grandparent's name picks the list, so
        /// the object names and nesting in the scene must stay in step with this switch; any other
        /// ancestor name buys nothing.
        /// </summary>
        private void OnClickBuyProduct(GameObject go) {
            int idex = int.Parse(go.name);
            switch (go.transform.parent.parent.parent.name)
            {
                case "Diamond":
                    ProductsManager.Instance.BuyProduct(diamondProductList[idex]);
                    break;
                case "LimitedOffer":
                    ProductsManager.Instance.BuyProduct(limiteOfferProductList[idex]);
                    break;
            }          
        }

        protected override List<uint> AddNotify()
        {
            // A diamond change refreshes the shown balance.
            notifyList.Add((uint)InGameCommand.DIAMOND_CHANGED);
            return notifyList;
        }
        protected override void HandleNoti(Notification notification)
        {
            switch (notification.name)
            {
                case (uint)InGameCommand.DIAMOND_CHANGED:
                    UpdataDiamondLabel();
                    break;
            }
        }

        /// <summary>
        /// Reads the current balance again rather than taking a value from the notification.
        /// </summary>
        private void UpdataDiamondLabel() {
            DiamondNumLabel.text = DiamondDataManager.Instance.CurUserDiamond.ToString();
        }

        protected override void OnDestroyWindow()
        {
        }

        private void CloseWindow(GameObject go)
        {
            GameUIUtils.OnCloseWindow(WindowID.WindowID_ChargeView);
        }

    }
}
