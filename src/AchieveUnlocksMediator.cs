/*
 * Shows an achievement-unlocked popup. Registering the mediator opens the window, looks up its
 * child objects by name, sizes the character art, places the product icon, and saves the player's
 * total play time and total money as text. The message is filled only when a
 * "cmd_post_achieve_unlocks" notification arrives with a product index, which picks the icon and a
 * rank for that product. Clicking the background closes the window.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;

public class AchieveUnlocksMediator : WindowMediator
{
    public new const string NAME = "AchieveUnlocksMediator";
	
	private GameObject _MonoView;
	/// <summary>
	/// Child objects of the window keyed by name and filled in OnRegister; every lookup below needs
	/// a child with that exact name, or the indexer throws.
	/// </summary>
	private Dictionary<string,GameObject> allObjects;
    private UILabel mRank;
    /// <summary>
    /// Formatted once in InitControl, so the message shows the totals from when the window opened,
    /// not from when the notification arrives.
    /// </summary>
    private string mTime;
    private string mEarned;
	
    public AchieveUnlocksMediator() : base(NAME)
	{
	}

	
	public override void OnRegister()
	{
        WindowBridgeView windowView = ShowCommonWindow(WindowID.WindowID_AchieveUnlocks, "achieve_unlocks_pannel");
		_MonoView = windowView.gameObject;
        ViewComponent = _MonoView;
		allObjects = GameUIUtils.CollectAllGameObjects(_MonoView);

        // BindControl needs allObjects, so it must follow CollectAllGameObjects, and InitControl
        // must run before any notification uses mTime and mEarned.
        BindControl();
		InitControl();
	}

    private void BindControl()
    {
        mRank = allObjects["achieve_unlocks_label"].GetComponent<UILabel>();

        GameObject bgObj = allObjects["bg"];
        UIEventListener.Get(bgObj).onClick = CloseWindows;

        UISprite peopleSp = allObjects["People_sprite"].GetComponent<UISprite>();
        GameObject group_sprite = allObjects["product_icon"];

        // When check mode supplies the art, one fixed size and icon offset are used. Otherwise the
        // art and layout follow the current level, and levels other than 1 to 3 keep the sprite's
        // existing size and the icon's position.
        if (CheckModeHelper.Instance.SetSpriteInCheckMode(ref peopleSp, "Unlocks_people"))
        {
            peopleSp.width = 286;
            peopleSp.height = 394;
            group_sprite.transform.localPosition = new Vector3(36f, -16f, 0);
        }
        else
        {
            ResourceHelper.Instance.SetSpriteByLevel(ref peopleSp, "Unlocks_people");
            switch (LevelManager.Instance.GetCurrentLevel())
            {
                case 1:
                    peopleSp.width = 292;
                    peopleSp.height = 338;

                    group_sprite.transform.localPosition = new Vector3(-5f, -76f, 0f);
                    break;
                case 2:
                    peopleSp.width = 286;
                    peopleSp.height = 384;

                    group_sprite.transform.localPosition = new Vector3(-5f, -54f, 0f);
                    break;
                case 3:
                    peopleSp.width = 286;
                    peopleSp.height = 384;

                    group_sprite.transform.localPosition = new Vector3(-93f, 0f, 0f);
                    break;
            }
        }
    }

	private void InitControl()
	{
        mTime = TimeUtils.GetTimeFormat(UserDataManager.Instance.GetUserTotalTime());
        mEarned = UserDataManager.Instance.GetTotalMoney().ToStringNumberTotal();
	}

    public override IEnumerable<string> ListNotificationInterests
    {
        get
        {
            return new List<string>
            {
                "cmd_post_achieve_unlocks"
            };
        }
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "cmd_post_achieve_unlocks":
                // The body is a zero-based index into the player's product list, while the icon
                // name is one-based, so index 0 loads "group_1".
                int index = (int)notification.Body;
                UISprite groudSprite = allObjects["product_icon"].GetComponent<UISprite>();
                UserProductModel[] userProducts = UserDataManager.Instance.UserData.mainList;
                ResourceHelper.Instance.SetSpriteByLevel(ref groudSprite, "group_" + (index + 1));

                // The bracketed hex codes are NGUI colour tags and "[-]" returns to the previous
                // colour, so only the money, time and rank are shown in green.
                mRank.text = "[572C0C]Earned [168B00]" + mEarned + "[-] with [168B00]" + mTime +
                        "[-],\r\nand ranked at [168B00]NO." + GetRank (userProducts[index])+ "[-]\r\nHurry Up! Earn Money Faster!\r\nRank higher to prove you're the smaetest businessman! ";
                break;
        }
    }

    /// <summary>
    /// Builds the rank from a fixed base per product plus Random.Range(0, 200), which excludes 200,
    /// so BigSpin gives 3557 to 3756 and any unlisted product gives 0. A new value is drawn on each
    /// call.
    /// </summary>
    private int GetRank(UserProductModel productModel)
    {
        int rank = 0;
        switch ((ProductID)productModel.ID)
        {
            case ProductID.BigSpin:
                rank = 3557 + UnityEngine.Random.Range(0, 200);
                break;
            case ProductID.BigFrenzy:
                rank = 2228 + UnityEngine.Random.Range(0, 200);
                break;
            case ProductID.V8:
                rank = 2542 + UnityEngine.Random.Range(0, 200);
                break;
            case ProductID.Heli:
                rank = 1953 + UnityEngine.Random.Range(0, 200);
                break;
            case ProductID.JetFighter:
                rank = 1539 + UnityEngine.Random.Range(0, 200);
                break;
            case ProductID.StarFight:
                rank = 1027 + UnityEngine.Random.Range(0, 200);
                break;

        }
        return rank;
    }

	/// <summary>
	/// Closes the windows.
	/// </summary>
	private void CloseWindows(GameObject obj)
	{
		SoundManager.Instance.playButtonClip();
        GameUIUtils.OnCloseWindow(WindowID.WindowID_AchieveUnlocks);
	}
}
