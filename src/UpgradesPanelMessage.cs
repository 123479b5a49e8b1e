/*
 * Plain data holders for the upgrade panel. Each constructor only copies its arguments into public
 * fields, with the cost stored as a long beside a panel value. The two assistant weapon messages
 * also carry a double that defaults to 1 when left out.
 */
#region 道具购买面板的数据传送
public class MainWeaponShootLevelMessage
{
    public long CostMoney;
    public int PanelVale;
    public float ShootCD;
    public MainWeaponShootLevelMessage(long costMoney, int panelVale, float shootCd)
    {
        CostMoney = costMoney;
        PanelVale = panelVale;
        ShootCD = shootCd;
    }
}
public class MainWeaponFirePowerLevelMessage
{
    public int MainWeaponCountLevel;
    public long Demage;
    public long CostMoney;
    public int PanelValue;
    /// <summary>
    /// The argument order differs from the field order: cost comes before damage here.
    /// </summary>
    public MainWeaponFirePowerLevelMessage(int mainWeaponCountLevel, long constMoney, long demage, int PanelValue)
    {
        MainWeaponCountLevel = mainWeaponCountLevel;
        CostMoney = constMoney;
        Demage = demage;
        this.PanelValue = PanelValue;
    }
}
public class GoldCoinValueLevelMessage
{
    public long CostMoney;
    public int PanelValue;
    public GoldCoinValueLevelMessage(long costMoney, int panelValue)
    {
        CostMoney = costMoney;
        PanelValue = panelValue;
    }
}
public class DayEarningLevelMessage
{
    public long CostMoney;
    public int PanelValue;
    public DayEarningLevelMessage(long costMoney, int panelValue)
    {
        CostMoney = costMoney;
        PanelValue = panelValue;
    }
}
public class AssistantWeaponStrengthMessage
{
    public long CostMoney;
    public long PanelValue;
    public double ParticularValue;
    public AssistantWeaponStrengthMessage(long costMoney, long panelValue, double particularValue = 1)
    {
        CostMoney = costMoney;
        PanelValue = panelValue;
        ParticularValue = particularValue;
    }
}
public class AssistantWeaponFirePowerMessage
{
    public long CostMoney;
    public long PanelValue;
    public double ParticularValue;
    public long Demage;
    /// <summary>
    /// The BattlePower argument is stored in ParticularValue.
    /// </summary>
    public AssistantWeaponFirePowerMessage(long costMoney, long panelValue, long demage, double BattlePower = 1)
    {
        CostMoney = costMoney;
        PanelValue = panelValue;
        ParticularValue = BattlePower;
        Demage = demage;
    }
}
#endregion
