/*
 * Declares the integer-backed enumerations shared by the game code: event identifiers, skill
 * identifiers, network connection states, entity kinds and overall game states. The members carry
 * no behaviour and are named constants only. Most have explicit numbers, so such a member's value
 * comes from its initializer and not from its position. A member without an initializer takes the
 * previous member's value plus one. Converting an integer that is not listed, such as 133 for
 * ESkillType, gives an unnamed value of the enum type.
 */
namespace GameDefine
{
    /// <summary>
    /// Event identifiers. eEventNone is 0, which is also default(EventNameList), so an unset field
    /// of this type reads as no event.
    /// </summary>
    public enum EventNameList
    {
        eEventNone = 0,                  //eventnone
        eEventUpdateScore = 1,      //更新金币数
        eEventTest = 2,                //测试事件
        eEventBabyShoot = 3,            //宝宝射击
        eEventBabyMove = 4,             //宝宝随机位移
        eEventCount = 5,                //delay到时间
        eEventTipsSkill = 6,            //技能升级，提示
        eEventTipsDefeat = 7,           //主角受到伤害，弹出提示
        eEventUIWarningEnd = 8,         //异常出现结束
        eEventUIHideLoginView = 9,      //UI隐藏蒙板
        eEventUpdateDelayTime = 10,     //更新游戏延迟时间
        eEventMoveEnd = 11,
        eEventNameChanged = 12,         //昵称被修改
        eEvent5v5DataChanged = 13, //5v5数据更新
        eEventUpdateIdUI = 14,          //更新id显示
        eEventUpdateFirstChargeState = 15,
        eEventUpdateOneUnlimitedMode = 16,  //1000畅玩时间更新

        /// <summary>
        /// From here to 78 the events come in pairs: the success code is odd and its failure code
        /// is the next even number, for example eEventRegistSuccess 17 and eEventRegistFail 18.
        /// </summary>
        eEventRegistSuccess = 17,               //报名成功
        eEventRegistFail = 18,                  //报名失败
        eEventPairSuccess = 19,                 //匹配成功
        eEventPairFail = 20,                    //匹配失败
        eEventCreateTeamSuccess = 21,           //创建队伍成功
        eEventCreateTeamFail = 22,              //创建队伍失败
        eEventJoinTeamSuccess = 23,             //加入队伍成功
        eEventJoinTeamFail = 24,                //加入队伍失败
        eEventKickOffSuccess = 25,          //踢人成功
        eEventKickOffFail = 26,             //踢人失败
        eEventQuitGameSuccess = 27,             //退出游戏成功
        eEventQuitGameFail = 28,                //退出游戏失败
        eEventDissolveTeamSuccess = 29,         //解散队伍成功
        eEventDissolveTeamFail = 30,            //解散队伍失败
        eEventStartTeamBattleSuccess = 31,      //开始组队赛成功
        eEventStartTeamBattleFail = 32,         //开始组队赛失败
        eEventPlayerQuitGameSuccess = 33,           //队员退赛成功
        eEventPlayerQuitGameFail = 34,              //队员退赛失败
        eEventMessageListSuccess = 35,              //获取消息列表成功
        eEventMessageListFail = 36,                 //获取消息列表失败
        eEventDemonedOperateSuccess = 37,           //小恶魔操作成功
        eEventDemonedOperateFail = 38,              //小恶魔操作失败
        eEventGetVedioCountDownSuccess = 39,            //获取视频倒计时成功
        eEventGetVedioCountDownFail = 40,               //获取视频倒计时失败
        eEventCreate5V5TeamSuccess = 41,             //战队创建成功
        eEventCreate5V5TeamFail = 42,                //战队创建失败
        eEventUpdateTeam5v5Success = 43,              //更新战队成功
        eEventUpdateTeam5v5Fail = 44,                 //更新战队失败
        eEventJoinTeam5v5Success = 45,                //加入战队成功
        eEventJoinTeam5v5Fail = 46,                   //加入战队失败
        eEventJoin5v5TeamSuccess = 47,                //队员加入战队成功
        eEventJoin5v5TeamFail = 48,                   //队员加入战队失败
        eEventKickOff5v5MemberSuccess = 49,           //踢出队员成功
        eEventKickOff5v5MemberFail = 50,              //踢出队员失败
        eEventPair5v5Success = 51,                    //匹配战敌成功
        eEventPair5v5Fail = 52,                       //匹配战敌失败
        eEventCheck5v5GameSuccess = 53,               //查看战敌成功
        eEventCheck5v5GameFail = 54,                  //查看战敌失败
        eEventCancelPair5v5Success = 55,              //取消匹配成功
        eEventCancelPair5v5Fail = 56,                 //取消匹配失败
        eEventStartPair5v5Success = 57,               //开始5V5匹配成功
        eEventStartPair5v5Fail = 58,                  //开始5V5匹配失败
        eEventMarqueeSuccess = 59,               //请求跑马灯数据成功
        eEventMarqueeFail = 60,                  //请求跑马灯数据失败
        eEventUploadBattleResultSucc = 61,      //上传战斗结果成功
        eEventUploadBattleResultFail = 62,      //上传战斗结果失败
        eEventRequestAwardSuccess = 63,              //领取顶级联赛奖励成功
        eEventRequestAwardFail = 64,                 //领取顶级联赛奖励失败

        eEventSyncUserDataSucc = 65,            //同步玩家数据成功
        eEventSyncUserDataFail = 66,            //同步玩家数据失败

        eEventSyncOfflineCoinDataSucc = 67,     //同步离线发金币数据成功
        eEventSyncOfflineCoinDataFail = 68,     //同步离线发金币数据失败

        eEventLoadGiftBoxSucc = 69,             //拉取宝箱数据成功
        eEventLoadGiftBoxFail = 70,             //拉取宝箱数据失败

        eEventOverLimitSucc = 71,             //拉取超限活动配置成功
        eEventOverLimitFail = 72,             //拉取超限活动配置失败

        eEventFirstChargeBtnSucc = 73,             //拉取首充按钮数据成功
        eEventFirstChargeBtnFail = 74,             //拉取首充按钮数据失败

        eEventLoadConfigSucc = 75,             //拉取线上配置成功
        eEventLoadConfigFail = 76,             //拉取线上配置失败

        eEventLoadUpdateTipsSucc = 77,             //拉取版本控制提示成功
        eEventLoadUpdateTipsFail = 78,             //拉取版本控制提示失败

        /// <summary>
        /// This stands alone without a failure partner, breaking the odd/even pairing above, and 80
        /// is the next unused value.
        /// </summary>
        eEventConnectSocketSuccess = 79,       // 连接socket成功

    }

    /// <summary>
    /// Skill identifiers run over negative values, then 1 to 178 with gaps, then separate blocks
    /// from 350 up to 604. An integer inside that span is therefore not necessarily a member.
    /// </summary>
    public enum ESkillType
    {
        //A方案技能
        SkillObj = -5,                     //空技能
        /// <summary>
        /// The negative members from -5 to -1 sit apart from the skills numbered from 1, so a test
        /// such as value &gt; 0 excludes them together with TYPE_END.
        /// </summary>
        Exp2 = -4,                          //经验加成龙珠2
        HP2 = -3,                           //恢复体力龙珠2
        Exp = -2,                           //经验加成龙珠
        HP = -1,                            //恢复体力龙珠
        /// <summary>
        /// TYPE_END is 0, so default(ESkillType) equals it and not any real skill. It lies in the
        /// middle of the numeric range; Type_Over, not TYPE_END, is the largest member.
        /// </summary>
        TYPE_END = 0,                   //结束标记
        Arrow_Forward = 1,            //向前一支箭
        Arrow_Backward = 2,            //向后一支箭
        Arrow_Continue = 3,            //变为连发
        Arrow_Forward1 = 4,              //向前两支箭
        Arrow_Forward2 = 5,              //向前三支箭
        Arrow_Up = 6,                   //向上一只箭
        Arrow_Down = 7,                //向下一只箭

        Change_RotateBall = 8,         //变体-追踪球
        Change_LaserCannon = 9,        //变体-激光炮
        Change_BigArrow = 10,          //变体-巨型箭
        Change_Track = 11,             //变体-散射
        Change_Sputter = 12,           //变体-喷射
        Change_Radial = 13,            //变体-光环
        Special_Sniper = 14,           //特效-狙击
        Change_Boomerang = 15,         //变体-回旋镖

        Special_ReboundWall = 16,      //特效-反射墙壁
        Special_ArrowThrough = 17,     //特效-无视障碍
        Special_StaticStealth = 18,    //特效-隐匿形态
        Special_HPDouble = 19,         //特效-翻倍体力
        Special_ExpUp = 20,            //特效-额外获得一半经验
        Special_HPLessHitAdd = 21,     //特效-掉血越多伤害增加
        Special_Crit = 22,             //特效-暴击
        Special_ThroughSlow = 23,      //特效-穿透减速
        Special_StaticDefenceUp = 24,  //特效-某段时间减伤
        Special_Vampire = 25,          //特效-吸血
        Special_ReboundHit = 26,       //特效-反击术

        /// <summary>
        /// The level 1 ability boosts are numbered here, but their higher levels sit far away:
        /// AddHit2–5 at 73–76, AddMaxHp2–5 at 77–80, AddDefence2–3 at 81–82 and so on. Level N
        /// cannot be reached by adding N-1 to the level 1 value, for example AddHit1 + 1 is 28,
        /// which is Ability_AddMaxHp1.
        /// </summary>
        Ability_AddHit1 = 27,     //增益-伤害加成1
        Ability_AddMaxHp1 = 28,   //体力最大加成1
        Ability_AddDefence1 = 29,   //增益-增加减伤
        Ability_AddDistance1 = 30,   //增益-增加射程
        Ability_HitInterval1 = 31,   //增益-减少攻击间隔时间
        Ability_ArrowSpeed1 = 32,   //增益-箭速增加

        Get_Shield = 33,            //获得盾牌
        Get_Bodyguard = 34,         //召唤保镖

        Change_FireBall = 35,          //变体-火球
        Change_Sickle = 36,            //变体-镰刀
        Change_Shuriken = 37,          //变体-手里剑
        Change_Wave = 38,              //变体-波浪
        Change_Dumbbell = 39,          //变体-哑铃
        Ability_Speed = 40,            //增益-增速减伤

        Pet_DirectionSameBaby = 41,    //宝宝技能-直行同向
        Pet_TrackBaby = 42,            //宝宝技能-散射宝宝
        Pet_ObliqueBaby = 43,          //宝宝技能-24度斜射
        Pet_Shuriken = 44,             //宝宝技能-手里剑
        Pet_LaserCannonBaby = 45,      //宝宝技能-激光炮数值提高版
        Pet_SickleBaby = 46,           //宝宝技能-镰刀数值提高版
        Pet_BoomerangBaby = 47,        //宝宝技能-回旋镖

        Change_BombCircle = 48,        //变体-Q弹

        ChangeTop_gift = 49,          //神级礼物-擎天巨塔 变形 来自强箭

        Change_BombCross = 50,        //变体-Q叉弹

        /// <summary>
        /// Barrage_ members 51–58, Trajectory_ 59–64 and Scale_ 65–67 form contiguous runs, so each
        /// of these families can be tested as a numeric range. The later Barrage_ForwardFour at 91
        /// falls outside its family's run.
        /// </summary>
        Barrage_ForwardDouble = 51,    //弹幕-向前两支箭
        Barrage_ForwardTribble = 52,   //弹幕-向前3支箭
        Barrage_BackwardOne = 53,      //弹幕-向后1支箭
        Barrage_Four = 54,             //弹幕-四散
        Barrage_Continue3 = 55,        //弹幕-连射(3支)
        Barrage_AutoArrow = 56,        //弹幕-自动箭
        Barrage_AK47 = 57,             //弹幕-AK-47
        Barrage_Gatlin = 58,           //弹幕-加特林

        Trajectory_CurveSmall = 59,    //弯曲-小
        Trajectory_CurveBig = 60,      //弯曲-大
        Trajectory_Fold = 61,          //弯曲-折弯
        Trajectory_Around = 62,        //弯曲-回绕
        Trajectory_RightAngle = 63,    //弯曲-直角
        Trajectory_Random = 64,        //弯曲-随机弯曲

        Scale_Big2Small = 65,          //缩放-由大到小
        Scale_Small2Big = 66,          //缩放-由小到大
        Scale_Random = 67,             //缩放-随机

        Special_ADHD = 68,             //持续性技能1ADHD
        Special_Uppers = 69,           //持续性技能2兴奋剂
        Special_Skate = 70,            //持续性技能3溜冰鞋
        Special_Nail = 71,             //持续性技能4钉子                        
        Special_NoBurden = 72,         //持续性技能5轻装上阵

        Ability_AddHit2 = 73,          //伤害加成2
        Ability_AddHit3 = 74,          //伤害加成3
        Ability_AddHit4 = 75,          //伤害加成4
        Ability_AddHit5 = 76,          //伤害加成5

        Ability_AddMaxHp2 = 77,        //最大体力加成2
        Ability_AddMaxHp3 = 78,        //最大体力加成3
        Ability_AddMaxHp4 = 79,        //最大体力加成4
        Ability_AddMaxHp5 = 80,        //最大体力加成5

        Ability_AddDefence2 = 81,      //增益-增加减伤2
        Ability_AddDefence3 = 82,      //增益-增加减伤3

        Ability_AddDistance2 = 83,     //增益-增加射程2
        Ability_AddDistance3 = 84,     //增益-增加射程3

        Ability_HitInterval2 = 85,     //增益-减少攻击间隔时间2
        Ability_HitInterval3 = 86,     //增益-减少攻击间隔时间3

        Ability_ArrowSpeed2 = 87,      //增益-箭速增加2
        Ability_ArrowSpeed3 = 88,      //增益-箭速增加3
        Ability_ArrowSpeed4 = 89,      //增益-箭速增加4
        Ability_ArrowSpeed5 = 90,      //增益-箭速增加5

        Barrage_ForwardFour = 91,      //四枚箭顺序发射

        Ability_Speed2 = 92,           //移速提升

        Special_ThroughBlankG = 93,    //穿透空格子

        Special_Magnet = 94,           //磁铁，增大吸取蓝心范围

        Pet_BombCircle = 95,            //弹跳增益马，宝宝Q弹

        Change_Cross = 96,              //变体-Q叉弹

        Melee_Fire = 97,              //近战术-火焰
        Melee_LightSaber = 98,        //近战术-光剑
        Melee_Sickle = 99,            //近战术-镰刀

        Special_Hawkeye1 = 100,          //特效-鹰眼
        Special_Hawkeye2 = 101,          //特效-千里眼
        Sight_Glass = 102,            //望远镜

        /// <summary>
        /// The numbered arrow series are contiguous: Arrow_Forwardd1–5 are 103–107 and
        /// Arrow_Backward1–5 are 108–112. They are separate from the unnumbered Arrow_Forward at 1
        /// and Arrow_Backward at 2.
        /// </summary>
        Arrow_Forwardd1 = 103,
        Arrow_Forwardd2 = 104,
        Arrow_Forwardd3 = 105,
        Arrow_Forwardd4 = 106,
        Arrow_Forwardd5 = 107,

        Arrow_Backward1 = 108,
        Arrow_Backward2 = 109,
        Arrow_Backward3 = 110,
        Arrow_Backward4 = 111,
        Arrow_Backward5 = 112,

        Arrow_Up1 = 113,
        Arrow_Up2 = 114,

        Arrow_Continue1 = 115,
        Arrow_Continue2 = 116,
        Arrow_Continue3 = 117,

        Get_Shield1 = 118,

        Get_Bodyguard1 = 119,

        Ability_CoinAdd = 120,            //加钱

        Ability_Armor = 121,              //护甲

        Ability_Health = 122,             //体力回复

        Get_Nail = 123,                   //图钉

        /// <summary>
        /// These members are contiguous by level, so the member for level N is 123 + N; level 3,
        /// for example, gives 126.
        /// </summary>
        Special_RandomAgain1 = 124,       //1级技能一次重抽
        Special_RandomAgain2 = 125,       //2级技能一次重抽
        Special_RandomAgain3 = 126,       //3级技能一次重抽
        Special_RandomAgain4 = 127,       //4级技能一次重抽
        Special_RandomAgain5 = 128,       //5级技能一次重抽



        Ability_Crazy = 129,             //加速掉血增伤
        Ability_AllUp = 130,             //全属性提升
        Change_BigLascon = 131,          //大号激光炮
        Get_Bodyguard33 = 132,           //超级保镖
        /// <summary>
        /// The value 133 is skipped, so the numbering jumps from Get_Bodyguard33 at 132 to 134.
        /// </summary>
        Special_Challenge = 134,          //专精－挑战模式
        Ability_AddDistance33 = 135,            //超级星杯
        Special_Continue3 = 136,         //连发箭法强化版
        Arrow_Forward45_2 = 137,         //反射2
        Change_Electric = 138,           //电
        /// <summary>
        /// This member is given 350 out of sequence. Its position between 138 and 139 does not
        /// affect any value, because both neighbours carry explicit numbers. 350 also falls outside
        /// every other block.
        /// </summary>
        Change_MonsterFireBall = 350,    //妖火球
        Mode_Hook = 139,                 //钩爪
        Dec_Throw = 140,//随机物减伤
        Dec_Melee = 141,//近战物减伤
        Dec_Trap = 142,////陷阱物减伤


        /// <summary>
        /// Values 143 to 150 are unused before this block.
        /// </summary>
        Special_Coward = 151,     //特效-怯战
        Special_Cross = 152,      //攻守转换

        Team_TreatArrow = 153,         //治疗箭
        Team_Assault = 154,            //强袭
        Team_Defencer = 155,           //守护
        Change_KiBlast = 156,          //气功波
        Change_Thunder = 157,          //雷电球
        Special_BlueHP =158,           // 蓝心之力
        Change_Javelin = 159,          // 双面砖

        /// <summary>
        /// 160 and 161 are unused. The Inc_ members fill 162 to 174 in one unbroken run, so the
        /// multiplier for a weapon family is found by name and not by offset from that weapon's
        /// Change_ value.
        /// </summary>
        Inc_Fireball = 162,            // 火球伤害增倍
        Inc_Shurken = 163,             // 手里剑伤害增倍
        Inc_DumbBall = 164,            // 铜墙铁壁伤害增倍
        Inc_Boomerang = 165,           // 回旋镖伤害增倍
        Inc_Sickle = 166,              // 镰刀伤害增倍
        Inc_BigSickle = 167,           // 大镰刀伤害增倍
        Inc_LaserCannon = 168,         // 激光炮伤害增倍
        Inc_Track = 169,               // 追踪球伤害增倍
        Inc_BombCircle = 170,          // Q弹伤害增倍
        Inc_BombCross = 171,           // 飞刀伤害增倍
        Inc_LightSaber = 172,          // 光剑伤害增倍
        Inc_Javelin = 173,             // 双面砖伤害增倍
        Inc_Arrow = 174,               // 箭伤害增倍
        Special_LessHPSpeedUp = 175,    // 越残血越快
        Change_Trap = 176,             // 电网
        Change_Crescent = 177,     //新月弯刀
        Special_KillAddHP = 178,   //击杀回体力


        /// <summary>
        /// Separate numeric blocks start here: 401, then 501 to 504, then 601 to 603.
        /// </summary>
        Relive_Skill = 401,           //复活技能 王权御街

        ArenaLow_BigArrow = 501,
        ArenaLow_Garment = 502,
        ArenaLow_Garment1 = 503,
        ArenaLow_Medicine = 504,

        ArenaHeigh_LevelUpHPMax = 601,
        ArenaHeigh_MagicMushroom = 602,
        ArenaHeigh_SmallMushroom = 603,

        /// <summary>
        /// Type_Over has no initializer, so it takes 603 + 1 = 604, one more than the largest
        /// explicit value. A new member added after ArenaHeigh_SmallMushroom without a number would
        /// take 604 and move Type_Over to 605. A new member given an explicit number above 604
        /// would make Type_Over no longer the largest.
        /// </summary>
        Type_Over,
    }
    /// <summary>
    /// Connection states start at 1, so the default value 0 of a NetState field matches none of
    /// these members. The three members after the first take 2, 3 and 4 implicitly, so inserting a
    /// member in the middle renumbers every member after it.
    /// </summary>
    public enum NetState
    {
        E_Connent_None = 1,
        E_Connent_Success,
        E_Connent_Error,
        E_Connent_Close
    }

    /// <summary>
    /// Numbering starts at 0, so default(EntityType) is E_Entity_Hero. An unset field cannot be
    /// told apart from a hero entry by its value alone.
    /// </summary>
    public enum EntityType
    {
        E_Entity_Hero = 0,
        E_Entity_Food = 1,
        E_Entity_Spike = 2,
    }
    /// <summary>
    /// As in NetState, numbering starts at 1 and the rest are implicit, taking 2 to 5.
    /// default(GameState) is 0 and names no state, and inserting a member mid-list shifts the
    /// values of all later members.
    /// </summary>
    public enum GameState
    {
        E_Game_Node = 1,
        E_Game_In_Start,
        E_Game_Paring,
        E_Game_Reconnecting,
        E_Game_In_Game
    }
}
