/*
 * Builds, tracks and destroys the mines on the current map, and saves which mine slots of the
 * level are still present so they can be restored at the next start. OnStart reads that saved slot
 * list; RefreshMine, called by LevelManager, destroys the old mines, builds new ones from the
 * level's CSV rows and saves the list, and DestroyMine removes a caught mine with its slot. A slot
 * is the row position in the level's mine data, stored as each mine's index.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace Jalsarix.GoldMiner
{
    public class MineManager : Singleton<MineManager>
    {
        private GameObject cacheMine;
        private string minePath = "Mines/";
        private List<Mine> cacheMineList = new List<Mine>();
        public List<Mine> CacheMineList
        {
            get
            {
                return cacheMineList;
            }
        }
        /// <summary>
        /// Slots whose mines still exist, saved as a JSON int list in UserCacheMine; an entry goes
        /// when its mine is destroyed.
        /// </summary>
        private List<int> offlineCachelist = new List<int>();
        public override void OnStart()
        {
            InitCacheMine();
        }
        private void SaveCacheMine()
        {
            Singleton<CommonDataManager>.Instance.UserCacheMine = JsonMapper.ToJson(offlineCachelist);
        }
        private void InitCacheMine()
        {
            string cachemine = Singleton<CommonDataManager>.Instance.UserCacheMine;
            // With nothing stored the list stays empty, and a starting RefreshMine then builds
            // every mine of the level and records them all.
            if(!string.IsNullOrEmpty(cachemine))
            {
                offlineCachelist = JsonMapper.ToObject<List<int>>(cachemine);
            }
        }
        /// <summary>
        /// An index not in the list does nothing and does not save.
        /// </summary>
        public void RemoveOfflineCacheList(int index)
        {
            if(offlineCachelist.Contains(index))
            {
                offlineCachelist.Remove(index);
                SaveCacheMine();
            }
        }
        /// <summary>
        /// Matches by index rather than reference, passing over the null entries of mines that
        /// could not be made. The object destroyed is target, not the list entry.
        /// </summary>
        public void DestroyMine(Mine target)
        {
            for (int i = 0; i < cacheMineList.Count; ++i)
            {
                if (cacheMineList[i] != null && cacheMineList[i].index == target.index)
                {
                    RemoveOfflineCacheList(cacheMineList[i].index);
                    Object.Destroy(target.gameObject);
                    cacheMineList.RemoveAt(i);
                    return;
                }
            }
        }

        public void InitMapMine()
        {
            if(!string.IsNullOrEmpty(Singleton<CommonDataManager>.Instance.UserCacheMine))
            {

            }
        }
        public void RefreshMine(bool init = false)
        {
            foreach (var item in cacheMineList)
            {
                // The mine the hook holds is not destroyed here, though it is still dropped from
                // the list.
                if (item != null && Singleton<HookManager>.Instance.curCatcheMine != item)
                {
                    Object.Destroy(item.gameObject);
                }
            }
            cacheMineList.Clear();

            // A normal refresh drops all saved slots and records each mine built now; at game
            // start the saved slots are kept.
            if (!init)
            {
                offlineCachelist.Clear();
            }
            List<MapMineModel> minelist = Singleton<CSVModelManager>.Instance.GetMineMapData(Singleton<CommonDataManager>.Instance.UserMapLevel);
            // For a level with rows 0 to 4 and a saved list [1, 3], a start with init builds only
            // rows 1 and 3; rows whose mineId is not below the MineModelList count are skipped and
            // never recorded.
            for (int i = 0; i < minelist.Count; i++)
            {
                int minetype = minelist[i].mineId;
                if (minetype >= Singleton<CSVModelManager>.Instance.MineModelList.Count)
                    continue;
                #region 离线存储相关
                if (init)
                {
                    //进入游戏时初始化
                    if (!string.IsNullOrEmpty(Singleton<CommonDataManager>.Instance.UserCacheMine))
                    {
                        //玩家离线时存在道具
                        if (!offlineCachelist.Contains(i))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        //没有换缓存的情况下，存储当前的关卡下已生成物品的信息
                        offlineCachelist.Add(i);
                    }
                }
                else
                {
                    //进行常规刷新时初始化
                    //清空缓存数据，并存储此次初始化到缓存中
                    offlineCachelist.Add(i);
                }
                #endregion 离线存储相关
                // InitMine may return null, which is still added, so the list can hold nulls while
                // the slot stays recorded as present.
                cacheMineList.Add(InitMine(Singleton<CSVModelManager>.Instance.MineModelList[minetype], minelist[i].pos,i));
            }
            // Saved after every refresh, including starts where the list was only read back
            // unchanged.
            SaveCacheMine();
            Singleton<NotificationController>.Instance.SendNotification((uint)InGameCommand.REFRESH_MINE_MAP);
        }
        /// <summary>
        /// Returns null when the prefab is missing or the type is neither 0 (Gold) nor 1 (Stone),
        /// destroying the object made for an unknown type; that null still goes into cacheMineList.
        /// </summary>
        private Mine InitMine(MineModel mineModel, Vector2 pos,int index)
        {
            string path = minePath + mineModel.picture;
            GameObject go = ResourceUtils.GetPrefab(path);
            if (go == null)
            {
                return null;
            }
            go = Object.Instantiate(go);
            Mine result=null;
            switch (mineModel.type)
            {
                case 0:
                    result = go.AddComponent<Gold>();
                    break;
                case 1:
                    result = go.AddComponent<Stone>();
                    break;
            }
            if (result == null)
            {
                Object.Destroy(go);
                return null;
            }
            result.index = index;
            result.size = mineModel.size;
            // Each mine gets its own BigNumber built from the model's price number and unit.
            result.goldValue = new BigNumber().SetNumber(mineModel.priceNum, mineModel.priceUnit);
            result.localPos = pos;
            result.spriteName = mineModel.picture;
            result.speed = mineModel.speed;
            return result;
        }
    }
}
