/*
 * Sets up a menu entry that opens the adventure window and closes the menu when tapped. On start
 * it loads a level-specific background and tints its label for levels 1 to 3.
 */
using UnityEngine;

public class MenuAdventureItem : MonoBehaviour
{
	[SerializeField]
	private UILabel _AdventureLabel;

	// Use this for initialization
	void Start ()
	{
		UISprite _MenuBg = gameObject.GetComponent<UISprite> ();
		Singleton<ResourceHelper>.Instance.SetSpriteByLevel (ref _MenuBg, "Menu_Extra_Bg_1");
		// Any level other than 1, 2 or 3 leaves the label color unchanged.
		switch (LevelManager.Instance.GetCurrentLevel ()) {
		case 1:
			_AdventureLabel.color = new Color32 (189, 178, 152, 255);
			break;
		case 2:
			_AdventureLabel.color = new Color32 (219, 239, 197, 255);
			break;
		case 3:
			_AdventureLabel.color = new Color32 (216, 238, 255, 255);
			break;
		}
		// Assigning onClick replaces any handler already set on this object's listener.
		UIEventListener.Get (gameObject).onClick = ShowAdventureView;
	}

	private void ShowAdventureView (GameObject obj)
	{
		GameUIUtils.OnShowWindow (WindowID.WindowID_Adventure);
		LoginBottomView.changeMenuState (LoginBottomView.State.Menu);
		Singleton<SoundManager>.Instance.playButtonClip ();
		GameUIUtils.OnCloseWindow (WindowID.WindowID_Menu);
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
