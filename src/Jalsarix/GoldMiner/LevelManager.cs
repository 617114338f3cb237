/*
 * Loads a map level: takes its row from CSVModelManager, sets the map cost and HookManager's
 * per-hook cost, stores the level and has MineManager rebuild the mines. OnStart runs this once
 * with init set, treating a stored level of 0 as level 1, then shows the hook guide.
 */
using UnityEngine;
using System;
using LitJson;

namespace Jalsarix.GoldMiner
{
    public class LevelManager : Singleton<LevelManager>
    {
        public BigNumber curMapCost;
        public MapDataModel curMapModel;

        public LevelManager()
        {

        }

        public override void OnStart ()
        {
            if(Singleton<CommonDataManager>.Instance.UserMapLevel == 0)
            {
                Singleton<CommonDataManager>.Instance.UserMapLevel = 1;
            }
            LoadMapLeve(Singleton<CommonDataManager>.Instance.UserMapLevel,true);
            Singleton<GuideManager>.Instance.ShowGuide(GuideType.HookGuide);
        }
        public void LoadMapLeve(int level, bool init = false)
        {
            // Levels above the row count are clamped to it, so 12 with 10 rows loads 10; a level
            // that is not a key, such as 0 or a negative, changes nothing.
            if(level > Singleton<CSVModelManager>.Instance.MapDataModelDic.Count)
            {
                level = Singleton<CSVModelManager>.Instance.MapDataModelDic.Count;
            }
            if (Singleton<CSVModelManager>.Instance.MapDataModelDic.ContainsKey(level))
            {
                curMapModel = Singleton<CSVModelManager>.Instance.MapDataModelDic[level];
                curMapCost = new BigNumber().SetNumber(curMapModel.mapCostNum, curMapModel.mapCostUnit);
                Singleton<HookManager>.Instance.curPerHookCost = new BigNumber().SetNumber(curMapModel.hookCostNum, curMapModel.hookCostUnit);
                // The level is saved before the mines are rebuilt, as RefreshMine reads UserMapLevel.
                Singleton<CommonDataManager>.Instance.UserMapLevel = level;
                Singleton<MineManager>.Instance.RefreshMine(init);
            }
        }
    }
}
