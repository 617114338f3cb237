/*
 * Turns shop model lists into view-model lists for the shop's scroll views. It also opens the shop
 * window from elsewhere in the game with an open source, and formats hour counts as text.
 * DiamodViewModel is a field-for-field copy of DiamodModel.
 */
using System.Collections.Generic;
using PureMVC.Patterns;

public class DiamodViewModel
{
    public string id;

    public int type;

    public int number;

    public int prop_id;

    public string price;

    /// <summary>
    /// These defaults are overwritten by GetDiamodViewList with the model's values, which may
    /// themselves be null.
    /// </summary>
    public string describe = string.Empty;

    public string discount = string.Empty;

    public string product_key;
}


/*
 * 一个 shopController可以产生出很多的viewModel总集合的接口给scrollView使用
 * 目的：先将model数据转换成为所需要使用的一份viewModel数据，交给scrollView使用。
 * 这个viewModel会根据当前控制器中的model不同，生成出不同的viewModel
 */
public class ShopController
{
    public ShopController()
    {
    }

    /*
	 * 钻石列表
	 */
    public List<DiamodViewModel> GetDiamodViewList()
    {
        // Copies every entry in model order, producing one view model per model.
        List<DiamodViewModel> tempList = new List<DiamodViewModel>();
        List<DiamodModel> modelList = Singleton<ModelManager>.Instance.GetDiamodModelList();
        for (int i = 0; i < modelList.Count; i++)
        {
            DiamodModel diamondModel = modelList[i];
            DiamodViewModel diamondViewModel = new DiamodViewModel();
            diamondViewModel.id = diamondModel.id;
            diamondViewModel.type = diamondModel.type;
            diamondViewModel.describe = diamondModel.describe;
            diamondViewModel.number = diamondModel.number;
            diamondViewModel.prop_id = diamondModel.prop_id;
            diamondViewModel.price = diamondModel.price;
            diamondViewModel.discount = diamondModel.discount;
            diamondViewModel.product_key = diamondModel.product_key;
            tempList.Add(diamondViewModel);
        }

        return tempList;
    }

    /*
	 * 道具列表
	 */
    public List<PropViewModel> GetPropViewList()
    {
        List<PropViewModel> retList = new List<PropViewModel>();
        List<PropModel> propModelList = Singleton<ModelManager>.Instance.GetPropModelList();
        for (int i = 0; i < propModelList.Count; i++)
        {
            PropModel pm = propModelList[i];
            PropViewModel pvm = new PropViewModel();
            pvm.id = pm.id;
            pvm.type = pm.type;
            pvm.describe = pm.describe;
            pvm.time = pm.time;
            pvm.rate = pm.rate;
            pvm.price = pm.price;
            // The stored value is divided by 100 as a float, so 25 becomes 0.25.
            pvm.angelBonus = pm.angelBonus / 100f;
            pvm.dollar = pm.dollar;
            // Only instant-cash props get an amount: the earnings for pm.time hours, computed when
            // the list is built.
            if (pvm.type == (int) ShopConst.ShopPropType.INSTANTCASH) {
	            pvm.instantCash = new BigNumber();
	            pvm.instantCash.set(CalculateMoneyUtil.GetEarnedNumberByHours(pm.time));
            }
            retList.Add(pvm);
        }

        return retList;
    }

    /*
	 * @ShopMediator openSource
	 * 带有不同source属性的方法扩张，目的是提供要给游戏其他方式访问商店的接口
	 */
    public static void ShowShopMediator(ShopConst.ShopOpenSource openSource,
        bool isNotEnoughDiamond)
    {

        // The window is opened only when it is not already showing; the not-enough notice and the
        // source update run either way.
        if (!GameUIUtils.IsShowWindow(WindowID.WindowID_Shop))
        {
            GameUIUtils.OnShowWindow(WindowID.WindowID_Shop);
        }

        if (isNotEnoughDiamond)
        {
            Facade.Instance.SendNotification("cmd_show_diamond_not_enough");
        }

        ShopMediator.openSourceChanged(openSource);
    }

    public string GetTimeText(int hour) {

        string timeText;
        // At 24 hours or more, whole days are shown: 36 gives "1 day" and 50 gives "2 days". Below
        // 24, 1 gives "1 hour", and 0 or 5 give "0 hours" and "5 hours".
        if (hour >= 24) {

            int day = HourToDay(hour);
            if (day == 1) {
                timeText = "1 day";
            } else {                
                timeText = day.ToString() + " days";
            }
        } else if (hour == 1) {
            timeText = "1 hour";
        } else {
            timeText = hour.ToString() + " hours";
        }

        return timeText;
    }

    private int HourToDay(int hour) {

        // Integer division drops leftover hours.
        return hour / 24;
    }
}
