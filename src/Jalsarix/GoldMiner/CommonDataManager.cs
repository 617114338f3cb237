using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The gold miner's saved values, in PlayerPrefs; the string values are JSON.
    /// </summary>
    public class CommonDataManager : Singleton<CommonDataManager>
    {
        private const string PREFIX = "GoldMiner_";

        public int UserMapLevel
        {
            get { return PlayerPrefs.GetInt(PREFIX + "UserMapLevel"); }
            set { PlayerPrefs.SetInt(PREFIX + "UserMapLevel", value); }
        }

        /// <summary>
        /// JSON list of the map rows whose mines are still on the map.
        /// </summary>
        public string UserCacheMine
        {
            get { return PlayerPrefs.GetString(PREFIX + "UserCacheMine"); }
            set { PlayerPrefs.SetString(PREFIX + "UserCacheMine", value); }
        }

        public string UserGoldNum
        {
            get { return PlayerPrefs.GetString(PREFIX + "UserGoldNum"); }
            set { PlayerPrefs.SetString(PREFIX + "UserGoldNum", value); }
        }

        public string UserMoneyNum
        {
            get { return PlayerPrefs.GetString(PREFIX + "UserMoneyNum"); }
            set { PlayerPrefs.SetString(PREFIX + "UserMoneyNum", value); }
        }

        public string UserGuideData
        {
            get { return PlayerPrefs.GetString(PREFIX + "UserGuideData"); }
            set { PlayerPrefs.SetString(PREFIX + "UserGuideData", value); }
        }

        public int UserDiamondNum
        {
            get { return PlayerPrefs.GetInt(PREFIX + "UserDiamondNum"); }
            set { PlayerPrefs.SetInt(PREFIX + "UserDiamondNum", value); }
        }

        /// <summary>
        /// Diamonds won on the prize wheel, waiting for the diamond animation to add them.
        /// </summary>
        public int NeedAddDiamondNum
        {
            get { return PlayerPrefs.GetInt(PREFIX + "NeedAddDiamondNum"); }
            set { PlayerPrefs.SetInt(PREFIX + "NeedAddDiamondNum", value); }
        }
    }
}
