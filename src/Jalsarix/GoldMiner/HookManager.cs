/*
 * Holds shared hook state: rope speed, hook state, per-hook cost and the mine currently caught.
 * GetMine credits a caught mine's gold value, destroys it through MineManager, and sends
 * CATCH_MINE_RESULT whether or not anything was caught.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    public class HookManager : Singleton<HookManager>
    {
        public BigNumber curPerHookCost;
        public Mine curCatcheMine;
        public HookCollider hookCollider;

        private const float _ropeSpeed = 3.5f;
        private float curSpeed = 3.5f;

        public float ropeSpeed
        {
            get
            {
                return curSpeed;
            }
            set
            {
                // The value set is a multiplier on the base 3.5, so setting 2 makes ropeSpeed read
                // 7; the multiplier itself is not kept.
                curSpeed = _ropeSpeed*value;
            }
        }

        public int hookNum = 2;

        private HookState _hookState = HookState.Rotate;

        public HookState hookState
        {
            get
            {
                return _hookState;
            }
            set
            {
                _hookState = value;
            }
        }

        public void GetMine()
        {
            if(curCatcheMine != null)
            {
                Singleton<GoldDataManager>.Instance.AddUserGold(curCatcheMine.goldValue);
                Singleton<MineManager>.Instance.DestroyMine(curCatcheMine);
                
            }
            Singleton<NotificationController>.Instance.SendNotification((uint)InGameCommand.CATCH_MINE_RESULT);
        }
        protected List<uint> notifyList = new List<uint>();
    }
}
