/*
 * Builds and drives the menu window. On registration it opens the shared panel, gathers its child
 * objects by name, reads the visible entries from the menu proxy and spawns one item per entry
 * into a table. It then wires the close handlers and applies level-specific art. The object
 * dictionary and the entry list are filled first, and the table and controls read them, so
 * InitModelData must run before InitTabelView and InitControl. Closing resets the bottom bar's
 * menu state, plays the button sound and closes the menu window.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;

public class MenuMediator : WindowMediator
{
    public    new const   string      NAME = "MenuMediator";

    private     GameObject  _MonoView;
	private     Dictionary<string, GameObject>  allObjects;
	GameObject  _ManagerRedDot;
	GameObject  _UpgradeRedDot;
	private UITable _TableView;
	GameObject  _AdventureGuideFrame;

	bool isShowManagerRedDots = false;
	bool isShowUpgradeRedDots = false;
    RedDotController redDotController;
    MenuProxy menuProxy;
	List<MenuModel> menuViewList;
	int uiTableLines=6;
	int MENU_ITEM_FIVE_COUNT = 5;
	int MENU_ITEM_SIX_COUNT = 6;
	int MENU_ITEM_SEVEN_COUNT = 7;
	public MenuMediator() : base(NAME)
	{

	}
	
	public override void OnRegister()
    {
        WindowBridgeView window     = ShowCommonWindow(WindowID.WindowID_Menu, "MenuPanel");
        _MonoView                   = window.gameObject;
        ViewComponent               = _MonoView;
        // Later code indexes this dictionary by child name, so a child missing from the panel
        // throws KeyNotFoundException.
        allObjects                  = GameUIUtils.CollectAllGameObjects(_MonoView);
		InitModelData();
		InitTabelView();
		InitControl();
	}
	private void InitModelData(){
        redDotController = new RedDotController();
        menuProxy = Facade.Instance.RetrieveProxy("MenuProxy") as MenuProxy;
        menuViewList = menuProxy.GetMenuViewList();
		_TableView = allObjects ["TableView"].GetComponent<UITable>();
	}
	private void InitControl(){
		GameObject mask = allObjects["mask"];
		UIEventListener.Get(mask).onClick = ClickCloseWindows;
		GameObject onClickCloseWin = allObjects["with_angel_click_people"];
		UIEventListener.Get(onClickCloseWin).onClick = ClickCloseWindows;
		UISprite _MenuDown = allObjects["bg_down"].GetComponent<UISprite>();
		Singleton<ResourceHelper>.Instance.SetSpriteByLevel (ref _MenuDown, "Menu_bg");
		UISprite _MenuBg = allObjects ["menu_bg"].GetComponent<UISprite> ();
		Singleton<ResourceHelper>.Instance.SetSpriteByLevel (ref _MenuBg,"Menu_top_bg");
		InitPeopleSprite ();
	}

	private void InitPeopleSprite(){
		UISprite _MenuPeople = allObjects ["with_angel_click_people"].GetComponent<UISprite> ();
		int level = LevelManager.Instance.GetCurrentLevel ();
		// The check-mode helper gets the first chance to set the avatar. Only when it returns
		// false is a level sprite chosen: level 2 gives "Menu_People_2", while level 102 switches
		// to the event atlas.
		if (!MonoSingleton<CheckModeHelper>.Instance.SetSpriteInCheckMode (ref _MenuPeople, "Menu_Avator")) {
			if (LevelManager.Instance.GetCurrentLevel () == 102) {
				_MenuPeople.atlas = Singleton<ResourceHelper>.Instance._EventAtlas;
				_MenuPeople.spriteName = "Menu_People_Event";
			} else {
				_MenuPeople.spriteName = "Menu_People_" + level;
			}
		}
		UILabel titleLabel = allObjects ["menu_title"].GetComponent<UILabel> ();
		// Sizes and title colors apply whichever sprite was chosen. Levels not listed keep the
		// prefab's size and title color.
		switch (level) {
		case 1:
			_MenuPeople.width = 580;
			_MenuPeople.height = 296;
			titleLabel.color = new Color32 (189, 178, 152, 255);
			break;
		case 2:
			_MenuPeople.width = 589;
			_MenuPeople.height = 320;
			titleLabel.color = new Color32 (219, 239, 197, 255);
			break;
		case 3:
			_MenuPeople.width = 497;
			_MenuPeople.height = 320;
			titleLabel.color = new Color32 (216, 238, 255, 255);
			break;
		case 102:
			_MenuPeople.width = 656;
			_MenuPeople.height = 347;
			DecorationModel decorationModel = Singleton<AdventureEventManager>.Instance.CurrentEventDecorationModel;
			// With no current event decoration, the title falls back to the "#000000" color
			// string.
			titleLabel.color = GameUIUtils.GetColorFromString (decorationModel != null ? decorationModel.menu_text_color : "#000000");
			break;
		default:
			break;
		}
	}
	private void InitTabelView(){
		foreach(MenuModel model in menuViewList ){
			// Each spawned item is named after its model's ID and initialised from that model.
			GameObject item = NGUITools.AddChild(_TableView.gameObject, ResourceUtils.LoadPrefabs("item/menu_item"));
			item.name = model.ID.ToString();
			item.GetComponent<MenuViewItem>().Init(model);
		}
		// Spacing tightens as entries grow: 5 items get padding 16, 6 get 8 and 7 get 0. Any other
		// count leaves the padding as it was.
		if (menuViewList.Count == MENU_ITEM_FIVE_COUNT) {
			_TableView.padding.y = 16f;
		} else if(menuViewList.Count == MENU_ITEM_SIX_COUNT){
			_TableView.padding.y = 8f;
		}else if(menuViewList.Count == MENU_ITEM_SEVEN_COUNT){
			_TableView.padding.y = 0f;
		}
		// Reposition lays out the newly added children using the chosen padding.
		_TableView.Reposition();
	}
	
    #region temp operate
    void ClickCloseWindows(GameObject gameObject)
    {
        CloseMenu();
    }

	void CloseMenu(){
		LoginBottomView.changeMenuState (LoginBottomView.State.Menu);
		Singleton<SoundManager>.Instance.playButtonClip ();	
		GameUIUtils.OnCloseWindow (WindowID.WindowID_Menu);
	}

	/// <summary>
	/// Opens the adventure window, then runs the same close steps as a mask click.
	/// </summary>
	void ShowShowAdventure(GameObject obj){
		GameUIUtils.OnShowWindow (WindowID.WindowID_Adventure);

		CloseMenu ();
	}
	#endregion
}
