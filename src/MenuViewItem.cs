using UnityEngine;

/// <summary>
/// One row of the menu, showing its entry's name.
/// </summary>
public class MenuViewItem : MonoBehaviour
{
    [SerializeField]
    private UILabel _NameLabel;

    public void Init(MenuModel model)
    {
        _NameLabel.text = model.Name;
    }
}
