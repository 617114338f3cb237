/*
 * Builds analytics event records, wraps each with a delivery stream name and sends it through
 * BskNetwork, keeping records in a local queue while no user id is known or a send fails. Each
 * public event method builds a BskEventModel, which fills shared user, device and attribution
 * fields, then hands it to the nested BskEventDataHelper. The helper loads the queue from
 * CommonNativaDataManager.ServerPostData when it is created and writes it back only in
 * SaveLocalEventData. CheckLocalEventData drains the queue in batches once a user id exists.
 */
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using ALRALOR;

public class BskEventLogger : Singleton<BskEventLogger>
{
    private const string LIQUIDATE_STREAM_NAME = "gift-app-monetization-data-analysis";
    private const string ACTION_STREAM_NAME = "gift-app-event-data-analysis";
    /// <summary>
    /// Upper bound on records per batched post in CheckLocalEventData; each stream is batched
    /// separately.
    /// </summary>
    private const int MAX_POST_COUNT_ONE_TIME = 50;
    private BskEventDataHelper dataHelper;

    public BskEventLogger()
    {
        dataHelper = new BskEventDataHelper();
    }

    /// <summary>
    /// user_mode is overwritten with a fixed value after the constructor set it from remote config,
    /// and category is added only when the native value is non-empty, so an empty value leaves the
    /// key out of the JSON.
    /// </summary>
    public void LoadChannelEvent()
    {
        BskEventModel modelData = new BskEventModel("channel_confirm", BskEventType.Liquadate);
        modelData.user_mode = "good_user";
        if(!string.IsNullOrEmpty(CommonNativaDataManager.Instance.GetAppFly()))
        {
            modelData.category = CommonNativaDataManager.Instance.GetAppFly();
        }

        dataHelper.PostSingleData(LIQUIDATE_STREAM_NAME, modelData);
    }

    public void LogAdEvent(string eventName, AdId adid, string placementID, string placemetKey)
    {
        BskEventModel modelData = new BskEventModel(eventName, BskEventType.Liquadate);
        modelData.ad_platform = AdPlatform(adid);
        modelData.placement_id = placementID;
        modelData.placement_key = placemetKey;
        dataHelper.PostSingleData(LIQUIDATE_STREAM_NAME, modelData);
    }

    /// <summary>
    /// Both AdMob ids share one name while the two Facebook ids map to different names; any other
    /// id yields an empty string, which ToJson leaves out of the record.
    /// </summary>
    private string AdPlatform(AdId adId)
    {
        switch (adId)
        {
            case AdId.ADMOB:
                return "admob";
            case AdId.UNITY_VIDEO:
                return "unity";
            case AdId.VUNGLE:
                return "vungle";
            case AdId.FACEBOOK_ADS:
                return "fb";
            case AdId.APPLOVING:
                return "applovin";
            case AdId.FACEBOOK_INTERSTITAL:
                return "facebook";
            case AdId.ADMOB_INTERSTITIAL:
                return "admob";
        }

        return string.Empty;
    }

    public void BuyPropsEvent(string eventName, string currencyCode, string productName, string productId, string price)
    {
        BskEventModel modelData = new BskEventModel(eventName, BskEventType.Liquadate);
        modelData.currency_code = currencyCode;
        modelData.price = price;
        modelData.product_name = productName;
        modelData.product_id = productId;

        dataHelper.PostSingleData(LIQUIDATE_STREAM_NAME, modelData);
    }

    /// <summary>
    /// With the default empty actionName, game_name stays empty and is omitted; Action events also
    /// lack the platform and attribution fields InitBaseData fills only for Liquadate.
    /// </summary>
    public void ActionEvent(string eventName, string actionName = "")
    {
        BskEventModel modelData = new BskEventModel(eventName, BskEventType.Action);
        modelData.game_name = actionName;
        
        dataHelper.PostSingleData(ACTION_STREAM_NAME, modelData);
    }

    public void CheckLocalEventData()
    {
        dataHelper.CheckLocalEventData();
    }

    public void AddLocalEventData(string jsonData)
    {
        dataHelper.AddLocalEventData(jsonData);
    }

    public void SaveLocalEventData()
    {
        dataHelper.SaveLocalEventData();
    }

    /// <summary>
    /// Holds unsent records as PostDataModel wrappers, each a stream name plus the record JSON kept
    /// as a string, so the persisted list is JSON nested inside JSON strings.
    /// </summary>
    internal class BskEventDataHelper
    {
        private List<PostDataModel> localEventDataList;

        public BskEventDataHelper()
        {
            localEventDataList = new List<PostDataModel>();
            if (!string.IsNullOrEmpty(CommonNativaDataManager.Instance.ServerPostData))
            {
                localEventDataList = JsonMapper.ToObject<List<PostDataModel>>(CommonNativaDataManager.Instance.ServerPostData);
            }
        }

        /// <summary>
        /// Records without a user id are queued instead of sent, since CheckLocalEventData fills
        /// the id in before posting; with an id the wrapper goes straight to BskNetwork, which may
        /// still queue it.
        /// </summary>
        public void PostSingleData(string streamName, BskEventModel bskEventModel)
        {
            string postStr = bskEventModel.ToJson();
            postStr = GetPostStr(streamName, postStr);

            if (bskEventModel.IsUserIdEmpty())
            {
                AddLocalEventData(postStr);
            }
            else
            {
                if (!string.IsNullOrEmpty(postStr))
                    BskNetwork.Instance.PostToServe(postStr);
            }
        }

        private void PostMutipleData(string jsonData)
        {
            BskNetwork.Instance.PostToServe(jsonData);
        }

        /// <summary>
        /// Keeps only keys whose value prints as non-empty, because JsonMapper writes every public
        /// field of BskEventModel, empty ones included; batched records thus match the shape ToJson
        /// gives single ones. An item with event_name set and price empty comes out with event_name
        /// only.
        /// </summary>
        public string HandelEmptyString(string streamName, string jsonStr)
        {
            JsonData jsonArrData = JsonMapper.ToObject(jsonStr);
            JsonData jsonArrCustom = new JsonData();
            foreach (JsonData jsonItem in jsonArrData)
            {
                JsonData itemJson = new JsonData();
                foreach (string key in jsonItem.Keys)
                {
                    if (!string.IsNullOrEmpty(jsonItem[key].ToString()))
                    {
                        itemJson[key] = jsonItem[key];
                    }
                }

                jsonArrCustom.Add(itemJson);
            }

            jsonStr = GetPostStr(streamName, JsonMapper.ToJson(jsonArrCustom));
            Debugger.LogError("HandelEmptyString :" + jsonStr);
            return jsonStr;
        }
        
        /// <summary>
        /// The record stays a JSON string inside the wrapper, so JsonMapper escapes it rather than
        /// nesting it as an object.
        /// </summary>
        public string GetPostStr(string streamName, string jsonStr)
        {
            PostDataModel postDataModel = new PostDataModel();
            postDataModel.DeliveryStreamName = streamName;
            postDataModel.Record = jsonStr; 
            return JsonMapper.ToJson(postDataModel);
        }

        /// <summary>
        /// Does nothing until a user id exists, because queued single records are sent only after
        /// their user_id is filled.
        /// </summary>
        public void CheckLocalEventData()
        {
            if (string.IsNullOrEmpty(CommonNativaDataManager.Instance.UserID))
                return;

            if (localEventDataList != null && localEventDataList.Count != 0)
            {
                List<BskEventModel> actionEventList = new List<BskEventModel>();
                List<BskEventModel> liquadateEventList = new List<BskEventModel>();

                // Walks from the end so RemoveAt(i) never shifts entries not yet visited; records
                // appended during the loop, such as by BskNetwork when offline, lie past the start
                // index and wait for the next call. Batches are built newest first.
                for (int i = localEventDataList.Count - 1; i >= 0 ; i--)
                {
                    PostDataModel postData = localEventDataList[i];
                    // An array record is a batch queued after a failed or offline send; it is
                    // re-sent as the same wrapper, without re-batching or filling user ids.
                    if (JsonMapper.ToObject<JsonData>(postData.Record).IsArray)
                    {
                        PostMutipleData(JsonMapper.ToJson(postData));
                        localEventDataList.RemoveAt(i);
                        continue;
                    }

                    BskEventModel model = JsonMapper.ToObject < BskEventModel >(postData.Record);
                    if (string.IsNullOrEmpty(model.user_id))
                    {
                        model.user_id = CommonNativaDataManager.Instance.UserID;
                    }

                    switch (postData.DeliveryStreamName)
                    {
                        case LIQUIDATE_STREAM_NAME:
                            // A full batch of 50 is posted and a new one starts with the current
                            // record. With 120 queued monetization records, two posts of 50 go out
                            // in the loop and the last 20 after it.
                            if(liquadateEventList.Count < MAX_POST_COUNT_ONE_TIME)
                            {
                                liquadateEventList.Add(model);
                            } else
                            {
                                 string jsonStr = HandelEmptyString(LIQUIDATE_STREAM_NAME, JsonMapper.ToJson(liquadateEventList));
                                 BskNetwork.Instance.PostToServe(jsonStr);
                                liquadateEventList.Clear();
                                liquadateEventList.Add(model);
                            }
                            break;
                        case ACTION_STREAM_NAME:
                            if (actionEventList.Count < MAX_POST_COUNT_ONE_TIME)
                            {
                                actionEventList.Add(model);
                            } else
                            {
                                string jsonStr = HandelEmptyString(ACTION_STREAM_NAME, JsonMapper.ToJson(actionEventList));
                                BskNetwork.Instance.PostToServe(jsonStr);
                                actionEventList.Clear();
                                actionEventList.Add(model);
                            }

                            break;
                    }

                    // Every single record is removed, including one whose stream name matches
                    // neither case, which is dropped unsent.
                    localEventDataList.RemoveAt(i);
                }

                // Leftover partial batches, up to 50 records each, go out here.
                if (liquadateEventList.Count != 0)
                {
                    string jsonStr = HandelEmptyString(LIQUIDATE_STREAM_NAME, JsonMapper.ToJson(liquadateEventList));
                    BskNetwork.Instance.PostToServe(jsonStr);
                }

                if (actionEventList.Count != 0)
                {
                    string jsonStr = HandelEmptyString(ACTION_STREAM_NAME, JsonMapper.ToJson(actionEventList));
                    BskNetwork.Instance.PostToServe(jsonStr);
                }

                // Persists what is left, including anything re-queued during this pass; failures
                // BskNetwork reports later reach only the in-memory list until SaveLocalEventData
                // runs again.
                SaveLocalEventData();
            }
        }

        public void AddLocalEventData(string jsonData)
        {
            // Expects a wrapper JSON as produced by GetPostStr or HandelEmptyString, not a bare
            // event record.
            localEventDataList.Add(JsonMapper.ToObject<PostDataModel>(jsonData));
        }

        public void SaveLocalEventData()
        {
            string postDataListStr = JsonMapper.ToJson(localEventDataList);
            CommonNativaDataManager.Instance.ServerPostData = postDataListStr;
        }
    }
}

public enum BskEventType
{
    Liquadate,
    Action
}

/// <summary>
/// Event record whose public fields become JSON keys; unset fields stay empty strings and are left
/// out by ToJson.
/// </summary>
[System.Serializable]
public class BskEventModel {
    [System.NonSerialized]
    private BskEventType eventType;

    [System.NonSerialized]
    private const string PLATFROM_IOS = "iOS";
    [System.NonSerialized]
    private const string PLATFORM_ANDROID = "Android";
    [System.NonSerialized]
    private const string PLATFORM_ANDROID_NAME = "BasketBall";
    [System.NonSerialized]
    private const string PLATFORM_IOS_NAME = "dunkhot";

    public string event_name = string.Empty;
    public string ad_platform = string.Empty;
    public string placement_key = string.Empty;
    public string placement_id = string.Empty;
    public string platform = string.Empty;
    public string price = string.Empty;
    public string product_name = string.Empty;
    public string product_id = string.Empty;
    public string user_id = string.Empty;
    public string app_name = string.Empty;
    public string user_mode = string.Empty;
    public string af_channel = string.Empty;
    public string media_source = string.Empty;
    public string campaign_id = string.Empty;
    public string time = string.Empty;
    public string currency_code = string.Empty;
    public string game_name = string.Empty;
    public string app_version = string.Empty;
    public string category = string.Empty;

    /// <summary>
    /// Common fields are filled at creation, so user id, time and user mode reflect when the event
    /// is built, not when it is sent.
    /// </summary>
    public BskEventModel(string event_name, BskEventType eventType)
    {
        this.event_name = event_name;
        this.eventType = eventType;
        InitBaseData();
    }

    /// <summary>
    /// Used when JsonMapper rebuilds queued records; InitBaseData is not run, so only fields
    /// present in the JSON are set.
    /// </summary>
    public BskEventModel() { }

    private void InitBaseData()
    {
        switch (eventType)
            {
            case BskEventType.Liquadate:
                    platform = PLATFORM_ANDROID;
                    af_channel = CommonNativaDataManager.Instance.afChannel;
                    media_source = CommonNativaDataManager.Instance.GetMediaSource();
                    campaign_id = CommonNativaDataManager.Instance.campaignId;
                    break;
                case BskEventType.Action:
                    break;
            }
        
        user_id = CommonNativaDataManager.Instance.UserID;
        app_name = PLATFORM_ANDROID_NAME;
        if (UserDataManager.Instance.mRemoteConfig != null && UserDataManager.Instance.mRemoteConfig.user != null)
        {
            user_mode = UserDataManager.Instance.mRemoteConfig.user.ut;
        } else {
            user_mode = string.Empty;
        }

        // UTC with milliseconds; the K specifier writes Z for a UTC DateTime.
        time = System.DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffK");
        app_version = Application.version;
    }

    /// <summary>
    /// Builds JSON by hand from public fields, writing every value as a quoted string and skipping
    /// empty ones; backslashes and quotes in values are escaped.
    /// </summary>
    public string ToJson()
    {
        var builder = new StringBuilder("{");
    System.Type t = this.GetType();
        FieldInfo[] pi = t.GetFields();
        foreach (FieldInfo property in pi)
        {
            // GetFields returns only public fields, so the private constants and eventType never
            // appear.
            if (!string.IsNullOrEmpty(property.GetValue(this).ToString()))
            {
                builder.Append("\"")
                    .Append(property.Name)
                    .Append("\":")
                    .Append("\"")
                    .Append(property.GetValue(this).ToString().Replace("\\", "\\\\").Replace("\"", "\\\""))
                    .Append("\"")
                    .Append(",");
            }
        }
        // Drops the trailing comma after the last field.
        builder.Remove(builder.Length - 1, 1);
        builder.Append("}");
        return builder.ToString();
    }
    
    public bool IsUserIdEmpty()
    {
        return string.IsNullOrEmpty(user_id);
    }
}
