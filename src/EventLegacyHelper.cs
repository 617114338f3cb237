/*
 * Sets a sprite's name to a per-event folder path. Four named events use fixed folder prefixes,
 * and any other name takes its folder number from the decoration model id that
 * AdventureEventManager returns for that name.
 */
using UnityEngine;
using System;

public class EventLegacyHelper : Singleton<EventLegacyHelper>
{
	public const string Legacy_Atlas_Name = "LegacyAtlas";
	public const string Music_Event_Name = "Music Festival";
	public const string Dino_Event_Name = "Jurassic Park";
	public const string Player_Event_Name = "Player One";
	public const string Twilight_Event_Name = "The Twilight";
	public const string New_Event_Name = "The Twilight";
	
	private const string MUSIC_LEVEL_STRING = "Level_99/";
	private const string DINO_LEVEL_STRING = "Level_100/";
	private const string Player_LEVEL_STRING = "Level_101/";
	private const string Twilight_LEVEL_STRING = "Level_102/";
	private const string NEW_LEVEL_STRING = "Level_{0}/{1}";
	
	public EventLegacyHelper ()
	{ }
	
	public bool isLegacyEvent (string eventName)
	{
		// Only the music event counts as legacy here; the other named events return false.
		return Music_Event_Name.Equals (eventName);
	}
	
	public void SetLegacySprite (string EventNames, ref UISprite sprite, string spriteName)
	{
		// A null name takes the music branch, because Equals is called on the constant rather than
		// on the argument.
		if (Music_Event_Name.Equals (EventNames) ||
		    EventNames == null) {
			sprite.spriteName = MUSIC_LEVEL_STRING + spriteName;
		} else if (Dino_Event_Name.Equals (EventNames)) {
			sprite.spriteName = DINO_LEVEL_STRING + spriteName;
		} else if (Player_Event_Name.Equals (EventNames)) {
			sprite.spriteName = Player_LEVEL_STRING + spriteName;
		} else if (Twilight_Event_Name.Equals (EventNames)) {
			sprite.spriteName = Twilight_LEVEL_STRING + spriteName;
		} else {
			// With a model id of 7 and spriteName "bg", the result is "Level_7/bg".
			sprite.spriteName = string.Format (NEW_LEVEL_STRING, Singleton<AdventureEventManager>.Instance.GetDecorationModelByName (EventNames).id, spriteName);
		}
	}
	
	public void SetLegacySuit (ref UISprite sprite, string spriteName)
	{
		// The suit sprite comes from a fixed name handed to ResourceHelper.
		Singleton<ResourceHelper>.Instance.SetSpriteByLevel (ref sprite, "Career_People_cloth");
	}
}
