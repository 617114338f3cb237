/*
 * Builds the upgrade screens' lists. Static upgrade and angel-upgrade rows become view models,
 * each marked locked or unlocked and given a description. Rows the user already owns are then
 * skipped, and at most fifteen are kept. An entry is unlocked only when the user's money (or
 * claimed angels) beats its price and its product is not locked. Products are looked up 1-based in
 * a list copied from the main product list when the controller is constructed.
 */
using System.Collections.Generic;

public class UpgradeController
{
    /// <summary>
    /// Rows with this business id count as never locked and are described with the all-industry
    /// format, which has no product name.
    /// </summary>
    public const int ALL_INDUSTRY_ID = 99;
    
    /// <summary>
    /// Both lists are reused: each Get call clears and refills the same instance it returned
    /// before.
    /// </summary>
    private List<UpgradeViewModel> showUpgradeViewList;
    
    private List<UpgradeAngelViewModel> showUpgradeAngelViewList;
    
    public const int ANGEL_TYPE_ID = 0;
    
    /// <summary>
    /// Page size: for example, 20 unowned upgrades yield only the first 15 in table order.
    /// </summary>
    public const int onePageCount = 15;
    
    public enum UpgradeType
    {
        PRODUCT_TYPE = 1,
        ANGEL_TYPE = 2
    }
    
    public enum UpgradeAngelType
    {
        PROFIT_TYPE = 1,//产量提升 1 代表所有天使可吸引金币全部提升
        EFFECTIVENESS = 2,//天使可吸引金币效率
        ADD_PRODUCT = 3// 新增 N 分钟产能里程碑，可购买升级
    }
    
    private Dictionary<string, string> descriptionDic;
    
    private List<UserProductModel> productModelList;

    public UpgradeController()
    {
        showUpgradeViewList = new List<UpgradeViewModel>();
        showUpgradeAngelViewList = new List<UpgradeAngelViewModel>();
        descriptionDic = Singleton<ModelManager>.Instance.GetDescriptionDic();

        productModelList = new List<UserProductModel>(Singleton<UserDataManager>.Instance.UserData.mainList);
    }
    
    public List<UpgradeViewModel> GetShowUpgradeViewList()
    {
        showUpgradeViewList.Clear();
        int count = 0;
        Dictionary<int, UserUpgradeModel> userUpgradeList = Singleton<UserDataManager>.Instance.GetUserUpgradeList();
        List<UpgradeViewModel> upgradeLists = GetUpgradeViewLists();
        foreach (var item in upgradeLists) {
			// Owned upgrades are skipped before counting, so the page holds the first unowned
			// rows.
			if (userUpgradeList.ContainsKey(item.id)) {
		
				continue;
			} 
            
            if (count >= onePageCount) {
                break;
            }
            
            showUpgradeViewList.Add(item);
            count++;
		}
        return showUpgradeViewList;
    }
    
    public List<UpgradeAngelViewModel> GetShowUpgradeAngelViewList()
    {
        showUpgradeAngelViewList.Clear();
        int count = 0;
        List<int> userUpgradeAngelList = Singleton<UserDataManager>.Instance.GetUpgradeAngelRecord();
        foreach (var item in GetUpgradeAngelViewList()) {
            if (userUpgradeAngelList.Contains(item.id)) {
                
				continue;
			}
            
            if (count >= onePageCount) {
                break;
            }
            
            showUpgradeAngelViewList.Add(item);
            count++;
		}
        return showUpgradeAngelViewList;
    }

    private bool ProductIsLocked(int bussinessID) {

        // The throwaway model only supplies an unlocked result for the special ids.
        UserProductModel userProductModel = new UserProductModel();

		// Ids 99, 0 and any beyond the list count as unlocked; ids 1 to Count read entry
		// bussinessID-1, so 3 reads productModelList[2].
		if (bussinessID == ALL_INDUSTRY_ID) {
			
			userProductModel.Locked = false;
		}else if (bussinessID == 0) {
            
			userProductModel.Locked = false;
		}else if (bussinessID <= productModelList.Count) {
            
			userProductModel = productModelList[bussinessID-1];
		} else {
			
			userProductModel.Locked = false;
		}

		return userProductModel.Locked;
    }
    
    /*
	 * 产量倍数和天使倍数
	 */
    private List<UpgradeViewModel> GetUpgradeViewLists() {

        List<UpgradeViewModel> showUpgrade = new List<UpgradeViewModel>();
        List<UpgradeModel> upgradeList = Singleton<ModelManager>.Instance.GetUpgradeList();
        foreach (UpgradeModel model in upgradeList) {
            
            UpgradeViewModel viewModel = new UpgradeViewModel();
            viewModel.id = model.id;
            viewModel.profit = model.profit;
            viewModel.price = model.price;
            viewModel.bussiness_id = model.bussinessId;
            viewModel.type = model.type;
            // islocked here also covers affordability, not just the product's lock state.
            if (Singleton<UserDataManager>.Instance.GetUserMoney().isBiggerThan(model.price)
                && !ProductIsLocked(viewModel.bussiness_id)) {
                viewModel.islocked = false;
            } else {
                viewModel.islocked = true;
            }
            InitUpgradeDescription(viewModel);
            showUpgrade.Add(viewModel);
        }
        return showUpgrade;
    }
    
    private void InitUpgradeDescription(UpgradeViewModel upgradeViewModel)
    {
        switch (upgradeViewModel.type)
        {
        case (int)UpgradeType.PRODUCT_TYPE:
                // The all-industry case reuses the "upgrade_angel_profit" text even for product
                // upgrades.
                if (upgradeViewModel.bussiness_id == ALL_INDUSTRY_ID) {

                    upgradeViewModel.description = string.Format(descriptionDic["upgrade_angel_profit"], upgradeViewModel.profit);;
                } else {

                    // Any other business id indexes the product list 1-based to fetch the product
                    // name.
                    upgradeViewModel.description = string.Format(
                        descriptionDic["upgrade_profit"],productModelList[upgradeViewModel.bussiness_id-1].name,
                        upgradeViewModel.profit);
                }
                break;
        case (int)UpgradeType.ANGEL_TYPE:
                upgradeViewModel.description = string.Format(
                    descriptionDic["upgrade_effectiveness"], upgradeViewModel.profit);
                break;
        }
    }
    
    /*
	 * 天使投资列表
	 */
    private List<UpgradeAngelViewModel> GetUpgradeAngelViewList() {

        // The claimed angel count is read once and used for every row.
        BigNumber claimedCurrent = Singleton<UserDataManager>.Instance.GetClaimedAngleNum();
        List<UpgradeAngelViewModel> retList = new List<UpgradeAngelViewModel>();
        List<UpgradeAngelModel> upgradeAngelList = Singleton<ModelManager>.Instance.GetUpgradeAngelList();
        foreach (UpgradeAngelModel model in upgradeAngelList) {
            
            UpgradeAngelViewModel viewModel = new UpgradeAngelViewModel();
            viewModel.id = model.id;
            viewModel.profit = model.profit;
            viewModel.price = model.price;
            viewModel.type = model.type;
            viewModel.bussinessID = model.BussinessID;
            // The same rule as for product upgrades, but priced in claimed angels.
            if (claimedCurrent.isBiggerThan(viewModel.price) && !ProductIsLocked(viewModel.bussinessID)) {
                viewModel.islocked = false;
            } else {
                viewModel.islocked = true;
            }
            InitAngelUpgradeDescription(viewModel);
            retList.Add(viewModel);
        }
        return retList;
    }
    
    private void InitAngelUpgradeDescription(UpgradeAngelViewModel upgradeAngelViewModel)
    {
        switch (upgradeAngelViewModel.type)
        {
        // Profit upgrades name the product, or use the all-industry text for id 99.
        case (int)UpgradeAngelType.PROFIT_TYPE: {
				if (upgradeAngelViewModel.bussinessID == ALL_INDUSTRY_ID) {

					upgradeAngelViewModel.description = string.Format(descriptionDic["upgrade_angel_profit"], upgradeAngelViewModel.profit);
				} else {
 
					upgradeAngelViewModel.description = string.Format(
						descriptionDic["upgrade_profit"], productModelList[upgradeAngelViewModel.bussinessID-1].name, 
						upgradeAngelViewModel.profit);
				}
            }
                break;
        
        case (int)UpgradeAngelType.EFFECTIVENESS: {

                upgradeAngelViewModel.description = string.Format(
                    descriptionDic["upgrade_angle_effectiveness"], upgradeAngelViewModel.profit);
                }
                break;

        case (int)UpgradeAngelType.ADD_PRODUCT: {
                
                // Profit comes before the product name here, the reverse of the profit case, so
                // the format string's placeholders must follow this order.
                upgradeAngelViewModel.description = string.Format(
                    descriptionDic["upgrade_angel_add_product"], upgradeAngelViewModel.profit, 
                    productModelList[upgradeAngelViewModel.bussinessID-1].name);
                }
                break;
        } 
    }
}
