/*
 * Holds the count chosen for a physical-power exchange and a derived value equal to that count
 * times Consts.DiamondsForPhysicalPowerRatio. The derived value is recomputed on every change, and
 * the confirmation flag starts false.
 */
using System.Linq;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using valneza.com;

namespace QFramework.Example
{
    public class ExchangePhysicalPowerPanelData : UIPanelData
    {
        public ReactiveProperty<long> numberOfConsumption;
        public IReadOnlyReactiveProperty<long> getChangedPhysicalPowerNum;
        public bool isFinishedChange;

        public ExchangePhysicalPowerPanelData()
        {
            numberOfConsumption = new ReactiveProperty<long>(0);
            isFinishedChange = false;
            // Example: if the ratio were 5, a count of 3 would give 15.
            getChangedPhysicalPowerNum = (from item in numberOfConsumption
                                          select item * Consts.DiamondsForPhysicalPowerRatio)
                                          .ToReactiveProperty();
        }
    }
}
