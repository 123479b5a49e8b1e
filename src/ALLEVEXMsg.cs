/*
 * A QMsg that carries, besides its message id, two flags: whether something may be turned into
 * coins, and whether it may be turned into physical power.
 */
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using QFramework;
public class ALLEVEXMsg : QMsg
{
    public bool canConvertIntoCoin;
    public bool canConvertIntoPhysicalPower;
    public ALLEVEXMsg(int id, bool canConvertIntoCoin, bool canConvertIntoPhysicalPower) : base(id)
    {
        this.canConvertIntoCoin = canConvertIntoCoin;
        this.canConvertIntoPhysicalPower = canConvertIntoPhysicalPower;
    }
}
