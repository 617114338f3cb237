using UnityEngine;

/// <summary>
/// Level art: each level has its own sprite folder, named like EventLegacyHelper's "Level_N/".
/// </summary>
public class ResourceHelper : Singleton<ResourceHelper>
{
    public UIAtlas _EventAtlas = Resources.Load<UIAtlas>("Atlas/EventAtlas");

    public void SetSpriteByLevel(ref UISprite sprite, string spriteName)
    {
        sprite.spriteName = string.Format("Level_{0}/{1}", LevelManager.Instance.GetCurrentLevel(), spriteName);
    }
}
