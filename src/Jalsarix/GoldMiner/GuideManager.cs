/*
 * Tracks which tutorial guides the player has finished and opens the window mapped to each guide
 * type. Progress is loaded from CommonDataManager.UserGuideData as JSON, or built as one
 * unfinished entry per GuideType when nothing is stored. ShowGuide opens the window only for
 * unfinished guides, and CloseGuide closes it, marks the guide finished and saves the whole
 * dictionary.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    public class GuideManager : Singleton<GuideManager>
    {
        /// <summary>
        /// Only three guide types have a window; for any other type ShowGuide logs an error and
        /// CloseGuide skips the window step.
        /// </summary>
        private Dictionary<GuideType, WindowID> guidePath;
        /// <summary>
        /// Keyed by the enum name as a string, the same form as in the saved JSON; a type absent
        /// from stored data is not added back on load.
        /// </summary>
        private Dictionary<string,GuideModel> curGuideDic;
        public GuideManager()
        {
            Dictionary<GuideType, WindowID> dic = new Dictionary<GuideType, WindowID>();
            dic.Add(GuideType.HookGuide, WindowID.WindowID_HookGuide);
            dic.Add(GuideType.UnlockBusiness, WindowID.WindowID_UnlockBusinessGuide);
            dic.Add(GuideType.RefreshMap, WindowID.WindowID_RefreshMapGuide);
            guidePath = dic;
            Init();
        }

        private void Init()
        {
            string curdatastr = Singleton<CommonDataManager>.Instance.UserGuideData;
            if (string.IsNullOrEmpty(curdatastr))
            {
                curGuideDic = new Dictionary<string, GuideModel>();
                foreach (GuideType itemtype in System.Enum.GetValues(typeof(GuideType)))
                {
                    GuideModel model = new GuideModel();
                    model.id = itemtype.ToString();
                    model.isFinished = false;
                    curGuideDic[itemtype.ToString()] = model;
                }
            }
            else
            {
                curGuideDic = JsonMapper.ToObject<Dictionary<string, GuideModel>>(curdatastr);
            }
        }
        public void ShowGuide(GuideType type)
        {
            if(curGuideDic.ContainsKey(type.ToString())&&guidePath.ContainsKey(type))
            {
                if(curGuideDic[type.ToString()].isFinished)
                {
                    return;
                }
                GameUIUtils.OnShowWindow(guidePath[type]);
            }
            else
            {
                Debug.LogError("don't exist this guide:" + type);
            }
        }

        public void CloseGuide(GuideType type)
        {
            // The guide is marked finished and saved even when its window was not open, so a later
            // ShowGuide for that type returns without showing anything.
            if(guidePath.ContainsKey(type)&&GameUIUtils.IsShowWindow(guidePath[type]))
            {
                GameUIUtils.OnCloseWindow(guidePath[type]);
            }
            if (curGuideDic.ContainsKey(type.ToString()))
            {
                curGuideDic[type.ToString()].isFinished = true;
            }
            Save();
        }

        private void Save()
        {
            Singleton<CommonDataManager>.Instance.UserGuideData = JsonMapper.ToJson(curGuideDic);
        }
    }
}
