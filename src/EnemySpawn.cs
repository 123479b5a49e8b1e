/*
 * Spawns enemies during a fight from five spawn points, each with its own timer and interval,
 * until a total spawn count is reached or too many enemies are standing still. At the start of
 * each fight CreateLevel picks one of ten rule lists by level band. Every spawn passes that list
 * and this object's name to MyTool.GetRuleThing for a family number from 0 to 5, and a
 * MyTool.CanBirth(0.6F) check chooses between the family's two variants. Enemies report kills
 * through RemoveEnemy, which sends the remaining progress, and IsGameWin turns that count into a
 * single win message per fight.
 */
using Search;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using QFramework;
using valneza.com;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class EnemySpawn : MonoSingleton<EnemySpawn>, IMsgReceiver, IMsgSender
{
    #region 字段定义
    /// <summary>
    /// Total expected per fight, set in Start, and the denominator of every progress value sent.
    /// </summary>
    private int _targetCount;
    Transform EnemyBrith;
    public List<Enemy> Enemys = new List<Enemy>();
    /// <summary>
    /// When it holds 16 or more enemies, Update spawns nothing until StationaryContainerRemoveEnemy
    /// brings it below that.
    /// </summary>
    public List<Enemy> StationaryContainer = new List<Enemy>();
    int MaxStationaryContainerCount = 16;
    private float currntCount;
    /// <summary>
    /// Cap on BrithEnemy calls per fight; CurrentBrithIndex counts calls across all five points, so
    /// 70 is the total, not per point.
    /// </summary>
    private int BrithWaveCount = 70;
    /// <summary>
    /// Interval in seconds for each point's timer; point 0 fires every 1.75 s and point 4 every 2.4
    /// s, so the points drift apart.
    /// </summary>
    private float BrithCD = 1.75f;
    private float BrithCD2 = 2.35f;
    private float BrithCD3 = 2.25f;
    private float BrithCD4 = 2.15f;
    private float BrithCD5 = 2.4f;
    int[][] RuleLists;
    /// <summary>
    /// The rule list for the current fight; null until the first GameFightEnter sets it.
    /// </summary>
    int[] CurrentCreateLevel;
    int currentIndex;
    int CurrentBrithIndex;
    float BrithTimer;
    float BrithTimer2;
    float BrithTimer3;
    float BrithTimer4;
    float BrithTimer5;
    /// <summary>
    /// World positions of the five spawn children, copied once in Start.
    /// </summary>
    Vector3 BirthTrans1;
    Vector3 BirthTrans2;
    Vector3 BirthTrans3;
    Vector3 BirthTrans4;
    Vector3 BirthTrans5;
    MyPlayerCtrl myPlayerCtrl;
    /// <summary>
    /// Keeps IsGameWin from sending the win message and sound more than once per fight; cleared on
    /// GameFightEnter.
    /// </summary>
    private bool everWin;
    private string EnemyTypeName;
    private Vector3 CurrentBrithPos;
    #endregion

    #region 属性访问器
    public int TargetCount
    {
        get
        {
            return _targetCount;
        }

        set
        {
            _targetCount = value;
        }
    }
    #endregion

    #region Unity周期函数
    // Start is called before the first frame update
    void Start()
    {
        MsgDispatcher.RegisterLogicMsg(this, Consts.GameFightEnter, EnterGameFightCallBack);

        // The scene must contain Other/EnemyBrith with at least five children; their positions are
        // copied here, so moving the children later changes nothing.
        EnemyBrith = GameObject.Find("Other/EnemyBrith").transform;
        BirthTrans1 = EnemyBrith.GetChild(0).transform.position;
        BirthTrans2 = EnemyBrith.GetChild(1).transform.position;
        BirthTrans3 = EnemyBrith.GetChild(2).transform.position;
        BirthTrans4 = EnemyBrith.GetChild(3).transform.position;
        BirthTrans5 = EnemyBrith.GetChild(4).transform.position;

        // Entries are family numbers for BrithEnemy's switch, from 0 for EnemyGeneral to 5 for
        // EnemyBombBullet; the early lists hold mostly 0 and 1, the late ones mostly 4 and 5.
        int[] RuleList1 = new int[10] { 0, 0, 0, 0, 1, 0, 0, 0, 0, 0 };
        int[] RuleList2 = new int[10] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 1 };
        int[] RuleList3 = new int[10] { 0, 1, 0, 1, 0, 1, 0, 1, 1, 0 };
        int[] RuleList4 = new int[10] { 1, 0, 2, 1, 0, 2, 0, 2, 0, 0 };
        int[] RuleList5 = new int[10] { 1, 1, 2, 2, 1, 1, 1, 1, 1, 1 };
        int[] RuleList6 = new int[10] { 2, 3, 1, 0, 3, 2, 2, 2, 2, 2 };
        int[] RuleList7 = new int[10] { 3, 3, 3, 2, 2, 2, 2, 1, 1, 1 };
        int[] RuleList8 = new int[10] { 3, 4, 4, 4, 4, 4, 2, 3, 4, 4 };
        int[] RuleList9 = new int[10] { 5, 4, 4, 5, 5, 5, 4, 3, 3, 5 };
        int[] RuleList10 = new int[10] { 5, 5, 4, 5, 3, 3, 5, 5, 4, 5 };

        RuleLists = new int[10][];

        RuleLists[0] = RuleList1;
        RuleLists[1] = RuleList2;
        RuleLists[2] = RuleList3;
        RuleLists[3] = RuleList4;
        RuleLists[4] = RuleList5;
        RuleLists[5] = RuleList6;
        RuleLists[6] = RuleList7;
        RuleLists[7] = RuleList8;
        RuleLists[8] = RuleList9;
        RuleLists[9] = RuleList10;

        // Each spawn counts as itself plus Consts.EnemyChildCount more, the same child count
        // passed to EnemyInit; with a child count of 2 the target would be 70 * 3 = 210.
        _targetCount = BrithWaveCount * (Consts.EnemyChildCount + 1);


        myPlayerCtrl = GameObject.FindWithTag("MyPlayer").GetOrAddComponent<MyPlayerCtrl>();
    }

    // Update is called once per frame
    void Update()
    {
        // The two early returns also stop the timers from advancing, so once the stationary count
        // drops below 16 the timers resume where they were.
        if (GameLoop.Instance.ReturnNowGameState() == GameState.GameFightState)
        {
            if (StationaryContainer.Count >= MaxStationaryContainerCount) { return; }
            if (CurrentBrithIndex >= BrithWaveCount) { return; }

            BrithTimer += Time.deltaTime;
            // Timers reset to 0 instead of subtracting the interval, so overshoot is dropped.
            // Several points can fire in one frame after the cap check, so the index can pass 70
            // by up to four: from 69, five calls reach 74.
            if(BrithTimer >= BrithCD)
            {
                BrithEnemy(0);
                BrithTimer = 0;
            }

            BrithTimer2 += Time.deltaTime;
            if (BrithTimer2 >= BrithCD2)
            {
                BrithEnemy(1);
                BrithTimer2 = 0;
            }
            BrithTimer3 += Time.deltaTime;
            if (BrithTimer3 >= BrithCD3)
            {
                BrithEnemy(2);
                BrithTimer3 = 0;
            }
            BrithTimer4 += Time.deltaTime;
            if (BrithTimer4 >= BrithCD4)
            {
                BrithEnemy(3);
                BrithTimer4 = 0;
            }
            BrithTimer5 += Time.deltaTime;
            if (BrithTimer5 >= BrithCD5)
            {
                BrithEnemy(4);
                BrithTimer5 = 0;
            }
        }


    }
    #endregion
    #region 事件

    /// <summary>
    /// All five timers start again from zero in each fight.
    /// </summary>
    private void EnterGameFightCallBack(object[] obj)
    {
        everWin = false;
        StationaryContainer.Clear();
        Enemys.Clear();
        currntCount = 0;
        BrithTimer = 0;
        BrithTimer2 = 0;
        BrithTimer3 = 0;
        BrithTimer4 = 0;
        BrithTimer5 = 0;
        CurrentBrithIndex = 0;
        CurrentCreateLevel = CreateLevel();
    }

    #endregion

    /// <summary>
    /// 刷敌人
    /// </summary>
    void BrithEnemy(int timerIndex)
    {
        // A timerIndex outside 0 to 4 keeps the position from the previous spawn.
        switch (timerIndex)
        {
            case 0:
                CurrentBrithPos = BirthTrans1;
                break;
            case 1:
                CurrentBrithPos = BirthTrans2;
                break;
            case 2:
                CurrentBrithPos = BirthTrans3;
                break;
            case 3:
                CurrentBrithPos = BirthTrans4;
                break;
            case 4:
                CurrentBrithPos = BirthTrans5;
                break;
            default:
                break;
        }


        // If the family number is outside 0 to 5, EnemyTypeName stays whatever the previous spawn
        // used.
        switch (MyTool.GetRuleThing(CurrentCreateLevel, gameObject.name))
        {
            case 0:
                if (MyTool.CanBirth(0.6F))
                {
                    EnemyTypeName = "EnemyGeneral";
                }
                else
                {
                    EnemyTypeName = "EnemyGeneral2";
                }
                break;
            case 1:
                if (MyTool.CanBirth(0.6F))
                {
                    EnemyTypeName = "EnemyFade";
                }
                else
                {
                    EnemyTypeName = "EnemyFade2";
                }
                break;
            case 2:
                if (MyTool.CanBirth(0.6F))
                {
                    EnemyTypeName = "EnemyInvincible";
                }
                else
                {
                    EnemyTypeName = "EnemyInvincible2";
                }
                break;
            case 3:
                if (MyTool.CanBirth(0.6F))
                {
                    EnemyTypeName = "EnemyBigAndSamll";
                }
                else
                {
                    EnemyTypeName = "EnemyBigAndSamll2";
                }
                break;
            case 4:
                if (MyTool.CanBirth(0.6F))
                {
                    EnemyTypeName = "EnemyBombBomb";
                }
                else
                {
                    EnemyTypeName = "EnemyBombBomb2";
                }
                break;
            case 5:
                if (MyTool.CanBirth(0.6F))
                {
                    EnemyTypeName = "EnemyBombBullet";
                }
                else
                {
                    EnemyTypeName = "EnemyBombBullet2";
                }
                break;
            default:
                break;
        }

        // The named asset is instantiated at the spawn point and must carry an Enemy component.
        var enemy = ALLEVEXFactorys.GetAssetFactory().LoadEffect(EnemyTypeName, CurrentBrithPos, Quaternion.identity).GetComponent<Enemy>();
        // HP and coin drop are read from UpgradeSystem at the moment of spawning, and the spawner
        // passes itself along with the child count, 1.05 and the spawn position.
        enemy.EnemyInit
                (
                    MonoSingleton<UpgradeSystem>.Instance.GetEnemyHP(),
                    MonoSingleton<UpgradeSystem>.Instance.GetDropCoin(),
                    this,
                    Consts.EnemyChildCount,
                    1.05F,
                    CurrentBrithPos
                );

        CurrentBrithIndex++;
    }

    /// <summary>
    /// 移除静止敌人
    /// </summary>
    /// <param name="enemy"></param>
    public void StationaryContainerRemoveEnemy(Enemy enemy)
    {
        // Null or absent enemies are ignored, so a second removal of the same enemy does nothing.
        if (enemy != null && StationaryContainer.Contains(enemy))
        {
            StationaryContainer.Remove(enemy);
        }
    }

    public void RemoveEnemy(Enemy enemy)
    {
        //移除怪物
        currntCount += 1;
        // Sends the remaining fraction: with TargetCount 210 and 21 kills it is 1 - 21/210 = 0.9.
        // The 1F forces float division, and the enemy's DropCoin travels with the message.
        MsgDispatcher.SendLogicMsg(this, Consts.ScheduleChange, 1 - currntCount / (1F * TargetCount), enemy.DropCoin);
    }

    public void IsGameWin()
    {
        // Win when Enemys holds TargetCount entries or remaining progress is at most 1%; with
        // TargetCount 210 that takes 208 kills, since 1 - 208/210 ≈ 0.0095 while 207 leaves about
        // 0.014.
        float Progress = 1 - currntCount / (1F * TargetCount);
        print(Progress);
        if (Enemys.Count == TargetCount || Progress <= 0.01F)
        {
            if (!everWin)
            {
                everWin = true;
                MsgDispatcher.SendLogicMsg(this, Consts.GameWinEventEnter);
                ALLEVEX.Instance.PlaySound("Win sound");
            }
            
        }
    }

    public int[] CreateLevel()
    {
        // Levels are grouped in blocks of 100, and blocks 10 and up are clamped to 9: level 250
        // gives block 2, and Random.Range with ints excludes the upper bound, so list 4, 5 or 6 is
        // picked.
        int levelBlock = MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Value / 100;
        if (levelBlock >= 10)
        {
            levelBlock = 9;
        }
        switch (levelBlock)
        {
            case 0:
                return RuleLists[UnityEngine.Random.Range(0, 3)];
            case 1:
                return RuleLists[UnityEngine.Random.Range(2, 6)];
            case 2:
                return RuleLists[UnityEngine.Random.Range(4, 7)];
            case 3:
                return RuleLists[UnityEngine.Random.Range(2, 8)];
            case 4:
                return RuleLists[UnityEngine.Random.Range(6, 9)];
            case 5:
                return RuleLists[UnityEngine.Random.Range(7, 9)];
            case 6:
                return RuleLists[UnityEngine.Random.Range(2, 9)];
            case 7:
                return RuleLists[UnityEngine.Random.Range(5, 10)];
            case 8:
                return RuleLists[UnityEngine.Random.Range(8, 10)];
            case 9:
                return RuleLists[UnityEngine.Random.Range(1, 10)];
            default:
                // Integer division truncates toward zero, so this branch is reached only for a
                // level of -100 or below.
                return null;
        }
    }
}
