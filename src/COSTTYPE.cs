/// <summary>
/// Currency a cost is paid in: gold coin, physical power or diamond.
/// </summary>
public enum COSTTYPE
{
    GoldCoin = 0,
    PhysicalPower = 1,
    Diamond = 2,
}
