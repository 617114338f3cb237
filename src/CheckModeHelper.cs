using UnityEngine;

/// <summary>
/// Check mode (a reviewer, a "lady user" in the remote config) swaps art for its own atlas; until
/// that atlas is loaded nothing changes.
/// </summary>
public class CheckModeHelper : MonoSingleton<CheckModeHelper>
{
    private UIAtlas checkModeAtlas;

    public UIAtlas CheckModeAtlas
    {
        get { return checkModeAtlas; }
    }

    public void LoadCheckModeAtlas()
    {
        checkModeAtlas = Resources.Load<UIAtlas>("Atlas/CheckModeAtlas");
    }

    /// <summary>
    /// Returns whether the sprite was swapped.
    /// </summary>
    public bool SetSpriteInCheckMode(ref UISprite sprite, string spriteName)
    {
        if (checkModeAtlas == null)
        {
            return false;
        }
        sprite.atlas = checkModeAtlas;
        sprite.spriteName = "CheckMode/" + spriteName;
        return true;
    }

    public void SetGuideSpriteInCheckMode(ref UISprite sprite, string spriteName)
    {
        SetSpriteInCheckMode(ref sprite, spriteName);
    }
}
