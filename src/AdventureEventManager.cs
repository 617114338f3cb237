using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The adventure events the remote config announces, and the decoration of the running one.
/// </summary>
public class AdventureEventManager : Singleton<AdventureEventManager>
{
    private List<AdventureEventModel> adventureEventModelList;

    /// <summary>
    /// One shared list, read from the remote config once it has arrived.
    /// </summary>
    public List<AdventureEventModel> AdventureEventModelList
    {
        get
        {
            if (adventureEventModelList == null)
            {
                RemoteConfig config = Singleton<UserDataManager>.Instance.mRemoteConfig;
                if (config == null || config.mAdventureEvent == null)
                {
                    return new List<AdventureEventModel>();
                }
                adventureEventModelList = new List<AdventureEventModel>(config.mAdventureEvent);
            }
            return adventureEventModelList;
        }
    }

    public bool BeginEventActiv
    {
        get { return AdventureEventModelList.Exists(model => model.BeginEventActiv); }
    }

    /// <summary>
    /// True until the player has looked at the events list; kept across starts.
    /// </summary>
    public bool HadNewEvent
    {
        get { return PlayerPrefs.GetInt("HadNewEvent", 1) == 1; }
        set { PlayerPrefs.SetInt("HadNewEvent", value ? 1 : 0); }
    }

    /// <summary>
    /// The decoration of the running event, null when none runs.
    /// </summary>
    public DecorationModel CurrentEventDecorationModel
    {
        get
        {
            AdventureEventModel running = AdventureEventModelList.Find(model => model.BeginEventActiv);
            return running == null ? null : GetDecorationModelByName(running.name);
        }
    }

    public DecorationModel GetDecorationModelByName(string eventName)
    {
        return Singleton<ModelManager>.Instance.GetDecorationList().Find(model => model.name == eventName);
    }

    public void SetLevelSprite(string eventName, ref UISprite sprite, string spriteName)
    {
        Singleton<EventLegacyHelper>.Instance.SetLegacySprite(eventName, ref sprite, spriteName);
    }
}
