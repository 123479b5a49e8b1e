/*
 * A QMsg that carries, under the given id, whether a physical-power exchange was confirmed and the
 * number of units chosen.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace QFramework.Example
{
    public class ExchangePhysicalPowerPanelMsg : QMsg
    {
        public bool isFinishedChange;
        public long numberOfConsumption;

        public ExchangePhysicalPowerPanelMsg(int id,bool isFinishedChange, long numberOfConsumption) : base(id)
        {
            this.isFinishedChange = isFinishedChange;
            this.numberOfConsumption = numberOfConsumption;
        }
    }
}
