// Stand-in for DOTween's easing (DG.Tweening.Core.Easing): maps a tween's time fraction 0..1 to
// its eased progress for the Ease values the game uses.
using System;

namespace DG.Tweening.Core.Easing
{
    /// <summary>
    /// Covers only the six Ease values defined in this stub, while DOTween computes each of its
    /// many eases.
    /// </summary>
    internal static class EaseCurve
    {
        private const float BackOvershoot = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutQuad:
                    return t * (2f - t);
                case Ease.OutExpo:
                    return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
                case Ease.InOutQuint:
                    if (t < 0.5f)
                    {
                        return 16f * t * t * t * t * t;
                    }
                    return 1f - MathF.Pow(-2f * t + 2f, 5f) / 2f;
                case Ease.InOutBack:
                    {
                        float s = BackOvershoot * 1.525f;
                        float u = 2f * t;
                        if (u < 1f)
                        {
                            return 0.5f * (u * u * ((s + 1f) * u - s));
                        }
                        u -= 2f;
                        return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                    }
                default:
                    return t;
            }
        }
    }
}
