/*
 * Applies side effects tied to product progress. Money changes are announced through the PureMVC
 * facade, product counts trigger guide and rate-us prompts, level 1 can show an achievement-unlock
 * popup, and analytics events are sent. The product list comes from the LoginProxy fetched once in
 * the constructor, so that proxy must already be registered when a LoginHelper is created.
 * ProductEventLog stores its last logging time as a string in NativeDataManager, which limits the
 * progress events to one per 24 hours.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class LoginHelper
{
    private LoginProxy loginProxy;

    /// <summary>
    /// Count of product 0 at which the ChangeBuyRate guide is requested.
    /// </summary>
    private int CHANG_BUY_RATE_NUM = 50;

    public LoginHelper()
    {
        loginProxy = Facade.Instance.RetrieveProxy("LoginProxy") as LoginProxy;
    }

    public void AddUserMoney(BigNumber money)
    {
        Singleton<UserDataManager>.Instance.AddUserMoney(money);
        // The notification goes out after the change, so listeners read the updated amount.
        Facade.Instance.SendNotification("cmd_money_changed");
    }

    public void MinusUserMoney(BigNumber money)
    {
        Singleton<UserDataManager>.Instance.MinusUserMoney(money);
        Facade.Instance.SendNotification("cmd_money_changed");
    }

    public void CheckGuide(int index, UserProductModel currentProductModel)
    {
        // Product 0 reaching 50 units triggers the buy-rate guide. This check runs on every call
        // that meets the condition.
        if (index == 0 && currentProductModel.Number >= CHANG_BUY_RATE_NUM)
        {
            Singleton<GuideManager>.Instance.ShowGuideView((int)GuideID.ChangeBuyRate);
        }

        // Product 5 above 5 units asks for the rate-us window; ShowRateUsWindow applies the
        // remaining conditions.
        if (index == 5 && currentProductModel.Number > 5)
        {
            ShowRateUsWindow();
        }
    }

    /// <summary>
    /// 检测fak检查能不能弹窗
    /// </summary>
    /// <param name="index"></param>
    public void CheckFakeRank(int index)
    {
        if (!LevelManager.Instance.IsLevel_1())
        {
            return;
        }

        // The index must be 4 or more and above the stored one. Example: with 4 stored, index 5
        // stores 5 and shows the window, and a second call with 5 does nothing.
        if (index > 3 && Singleton<NativeDataManager>.Instance.AchievementUnlockIndex < index)
        {
            Singleton<NativeDataManager>.Instance.AchievementUnlockIndex = index;
            GameUIUtils.OnShowWindow(WindowID.WindowID_AchieveUnlocks);
            Facade.Instance.SendNotification("cmd_post_achieve_unlocks", index);
        }
    }

    /// <summary>
    /// 展示ratus
    /// </summary>
    private void ShowRateUsWindow()
    {
       // Shown only if the user never quit the prompt (time 0), has not rated, and the window is
       // not already open.
       if (Singleton<UserDataManager>.Instance.GetUserQuitRateUsTime() == 0
            && !Singleton<UserDataManager>.Instance.GetIsUserRateUs()
            && !GameUIUtils.IsShowWindow(WindowID.WindowID_RateUs))
        {
            //显示ratus
            GameUIUtils.OnShowWindow(WindowID.WindowID_RateUs);
        }
    }
    /// <summary>
    /// 上传 unlock 事件
    /// </summary>
    /// <param name="index"></param>
    public void UnlockItemLogEvent(int index)
    {
        // index must be valid for UserProductList, or this throws.
        var currentProductModel = loginProxy.UserProductList[index];

        Singleton<EventLogger>.Instance.unlockItem(currentProductModel.ID.ToString());

        // Level analytics are sent only while the claim count is 0.
        if (Singleton<UserDataManager>.Instance.GetClaimTimes() == 0)
        {
            Singleton<EventLogger>.Instance.finishLevel(currentProductModel.name);

            Singleton<EventLogger>.Instance.LogEventByMap("unlock_business_maps", "bussiness", currentProductModel.ID.ToString());
        }

        // If a next product exists, its level start is logged; otherwise the last product has been
        // unlocked and the final events are sent.
        if (index + 1 < loginProxy.UserProductList.Count)
        {
            if (Singleton<UserDataManager>.Instance.GetClaimTimes() == 0)
            {
                Singleton<EventLogger>.Instance.startLevel(loginProxy.UserProductList[index + 1].name);

                if (index == 1)
                {
                    AppsFlyerLogger.trackEvent("unlock_business_2", "action", "1");
                    FacebookLogger.LogCompletedTutorialEvent("unlock_business_2", true);
                }
            }
        }
        else
        {
            if (Singleton<UserDataManager>.Instance.GetClaimTimes() == 0)
            {
                Singleton<EventLogger>.Instance.startLevel("all_25_2_0_0");
                Singleton<EventLogger>.Instance.LogFirstEventByTime("timeto_unlock_allus", false);
                AppsFlyerLogger.trackEvent("unlock_business_10", "action", "1");
            }
        }
    }

    /// <summary>
    /// 每天一次GA 上传产品，金钱进度
    /// </summary>
    public void ProductEventLog()
    {
        string logDate = Singleton<NativeDataManager>.Instance.LastLogProductTime;
        long firstInstallTime = Singleton<UserDataManager>.Instance.getFirstInstallTime();

        long lastLogDate;
        bool isNowLog = false;
        // An empty stored time counts as the first run: it logs right away and stamps the current
        // time.
        if (!string.IsNullOrEmpty(logDate))
        {
            lastLogDate = ConvertUtil.Str2Long(logDate);
        }
        else
        {
            isNowLog = true;
            lastLogDate = TimeUtils.GetCurrentUTSeconds();
        }

        if (!isNowLog)
        {
            // TimeSpan.Days is 0 when less than 24 hours have passed, so the method returns
            // without logging.
            if (DateTime.UtcNow.Subtract(TimeUtils.ConvertUTCSecondToDateTime(lastLogDate)).Days == 0)
            {
                return;
            }
            lastLogDate = TimeUtils.GetCurrentUTSeconds();
        }
        int industryProgress = 0;

        // Each level tracks one product (level 1 ID 2, level 2 ID 9, level 3 ID 3) as floor(Number
        // / 200); for example, 450 gives 2. Any other level leaves the value at 0.
        foreach (var model in loginProxy.UserProductList)
        {
            switch (LevelManager.Instance.GetCurrentLevel())
            {
                case 1:
                    if (model.ID == 2)
                    {
                        industryProgress = (int)Math.Floor(model.Number / 200f);
                    }
                    break;
                case 2:
                    if (model.ID == 9)
                    {
                        industryProgress = (int)Math.Floor(model.Number / 200f);
                    }
                    break;
                case 3:
                    if (model.ID == 3)
                    {
                        industryProgress = (int)Math.Floor(model.Number / 200f);
                    }
                    break;
            }
        }

        Singleton<NativeDataManager>.Instance.LastLogProductTime = lastLogDate.ToString();
        // Whole days from install to this log; for example, 3.5 days gives 3, which prefixes both
        // event values.
        int interval = TimeUtils.ConvertUTCSecondToDateTime(lastLogDate).Subtract(TimeUtils.ConvertUTCSecondToDateTime(firstInstallTime)).Days;

        Singleton<EventLogger>.Instance.LogEventByMap("money_progress", "result", interval + "_" + Singleton<UserDataManager>.Instance.GetUserMoney().per);
        Singleton<EventLogger>.Instance.LogEventByMap("industry_progress", "result", interval + "_" + industryProgress);
    }
}
