/*
 * Builds the manager cards for the manager list. Static manager table rows are joined with the
 * user's products, each card gets its affordability and a description formatted from the
 * description dictionary, and managers already in the user's record are left out.
 * GetManagerViewList loads userProductModelList, which InitDescription indexes, so InitDescription
 * depends on that load having run.
 */
using System;
using System.Collections.Generic;

public class ManagerContorller
{
	public enum ManagerType
	{
		AutoType = 1,// 解锁管理者，无需操作
		CheaperType = 2,// 降低成本类型
		CheaperAndShowSecType = 3// 降低成本，并且显示倒计时
	}
	
	public enum PrizeType
	{
		MoneyType = 1,//GOLD
		AngelType = 2// 天使奖励
	}
	
	private List<ManagerTableModel> mManagerList;
	
	private	Dictionary<string, string> descriptionDic;
	
	/// <summary>
	/// Filled only in GetManagerViewList; businessId is a 1-based index into it.
	/// </summary>
	private	UserProductModel[] userProductModelList;
	
	public ManagerContorller()
	{
	    mManagerList = Singleton<ModelManager>.Instance.GetManagerModelList();
	    descriptionDic = Singleton<ModelManager>.Instance.GetDescriptionDic();
	}
	
	public List<ManagerViewModel> GetManagerViewList()
	{
		List<ManagerViewModel> retList = new List<ManagerViewModel>();
		userProductModelList = Singleton<UserDataManager>.Instance.UserData.mainList;
		List<int> managerRecord = Singleton<UserDataManager>.Instance.GetManagerRecord();

		for (int i = 0; i < mManagerList.Count; i++)
		{
			ManagerTableModel managerModel = mManagerList[i];
			int businessId = managerModel.businessId;
			ManagerViewModel managerViewModel = new ManagerViewModel();
			managerViewModel.id = managerModel.id;
			managerViewModel.name = managerModel.name;
			managerViewModel.price = managerModel.needMoney;
			managerViewModel.businessId = businessId;
			managerViewModel.type = managerModel.type;
			managerViewModel.prizeType = managerModel.prizeType;
			managerViewModel.bonus = managerModel.bonus;
			// businessId 1 reads mainList[0]; when the product is locked, isPropertyUnlocked keeps
			// its default.
			if (!userProductModelList[businessId-1].Locked) {
				managerViewModel.isPropertyUnlocked = true;
			}
			UpdateIsAfford(managerViewModel);
			InitDescription(managerViewModel);
			// Managers already in the record still get their fields filled but are dropped here.
			if (!managerRecord.Contains(managerModel.id)) {
				
				retList.Add(managerViewModel);
			}
		}

		return retList;
	}

	/// <summary>
	/// Compares with isBiggerThan against the gold balance for MoneyType and the claimed angel
	/// count for AngelType; any other prizeType leaves isAfford unchanged.
	/// </summary>
	public void UpdateIsAfford (ManagerViewModel managerViewModel) {

		switch (managerViewModel.prizeType) {
		case (int)PrizeType.MoneyType:
			if (Singleton<UserDataManager>.Instance.GetUserMoney().isBiggerThan(managerViewModel.price)) {				
				managerViewModel.isAfford = true;
			} else {				
				managerViewModel.isAfford = false;
			}
			break;
		case (int)PrizeType.AngelType:
			if (Singleton<UserDataManager>.Instance.GetClaimedAngleNum().isBiggerThan(managerViewModel.price)) {
				managerViewModel.isAfford = true;
			} else {
				managerViewModel.isAfford = false;
			}
			break;
		}
	}
	
	private void InitDescription(ManagerViewModel managerViewModel)
	{
		// Type 1 formats the manager name and product name, types 2 and 3 the product name and
		// bonus; other types leave description unset.
		switch (managerViewModel.type)
		{
		    case (int)ManagerType.AutoType:
                managerViewModel.description = string.Format(
                    descriptionDic["manager_autorun"], managerViewModel.name, userProductModelList[managerViewModel.businessId-1].name);
		        break;
		        
		    case (int)ManagerType.CheaperType:
                managerViewModel.description = string.Format(
                    descriptionDic["manager_cost"],  userProductModelList[managerViewModel.businessId-1].name, managerViewModel.bonus);
			    break;
			    
			case (int)ManagerType.CheaperAndShowSecType:
                managerViewModel.description = string.Format(
                    descriptionDic["manager_cost&sec"], userProductModelList[managerViewModel.businessId-1].name, managerViewModel.bonus);
			    break;
		}
	}
}
