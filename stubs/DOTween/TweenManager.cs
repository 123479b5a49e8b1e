// Stand-in for DOTween's tween manager (DG.Tweening.Core): steps every live tween once a frame on
// EngineHost.OnUpdate with Time.deltaTime, kills tweens whose target was destroyed, clears on reset.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            EngineHost.OnUpdate += Update;
            EngineHost.OnReset += Clear;
        }

        internal static void Add(Tween tween)
        {
            tweens.Add(tween);
        }

        private static void Update()
        {
            float dt = Time.deltaTime;
            // Tweens made during this pass start on the next frame.
            int count = tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tween tween = tweens[i];
                if (!tween.active)
                {
                    continue;
                }
                if (tween.TargetLost)
                {
                    // Like DOTween's safe mode: a tween whose target is gone dies silently.
                    tween.Die();
                    continue;
                }
                if (tween.isPlaying)
                {
                    tween.Step(dt);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }

        private static void Clear()
        {
            foreach (Tween tween in tweens)
            {
                tween.Die();
            }
            tweens.Clear();
        }
    }
}
