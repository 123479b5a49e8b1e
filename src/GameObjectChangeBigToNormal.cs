/*
 * Plays a quick pulse, scaling up to 1.32 over 0.1 s and then back to 1 over another 0.1 s.
 */
using DG.Tweening;

public class GameObjectChangeBigToNormal : UnityEngine.MonoBehaviour
{
	private float BigRatio = 1.32f;
	
	private float TotalTimeCost = 0.2f;

	public void Animation()
	{
		base.transform.DOScale(this.BigRatio, this.TotalTimeCost / 2f)
                      .OnComplete(() =>
              {
				  base.transform.DOScale(1, this.TotalTimeCost / 2f);
              });
	}
}
