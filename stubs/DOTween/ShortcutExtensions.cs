// Stand-in for DOTween's shortcut extensions (ShortcutExtensions, DOTweenModuleUI): the DO* calls
// the game makes on Transform, Camera, CanvasGroup, Image and Text.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.position.y, y =>
            {
                Vector3 p = target.position;
                target.position = new Vector3(p.x, y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(x, p.y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v,
                new Vector3(endValue, endValue, endValue), duration);
        }

        // Turns each Euler axis the short way round (within 180 degrees) to the end angles.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            Vector3 change = default(Vector3);
            return new Tweener(target, duration,
                () =>
                {
                    start = target.eulerAngles;
                    change = new Vector3(ShortAngle(endValue.x - start.x), ShortAngle(endValue.y - start.y),
                        ShortAngle(endValue.z - start.z));
                },
                k => target.rotation = Quaternion.Euler(start.x + change.x * k, start.y + change.y * k,
                    start.z + change.z * k));
        }

        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion start = default(Quaternion);
            return new Tweener(target, duration,
                () => start = target.localRotation,
                k => target.localRotation = SlerpUnclamped(start, endValue, k));
        }

        // Moves through the way points (after the current local position) at an even speed along
        // the straight segments.
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration,
            PathType pathType, PathMode pathMode, int resolution)
        {
            // This stub ignores pathType, pathMode and resolution and always moves along straight
            // segments. DOTween uses them, for example to curve the path or to set the resolution
            // of curved paths.
            Vector3[] points = new Vector3[path.Length + 1];
            float[] lengths = new float[path.Length + 1];
            return new Tweener(target, duration,
                () =>
                {
                    points[0] = target.localPosition;
                    Array.Copy(path, 0, points, 1, path.Length);
                    for (int i = 1; i < points.Length; i++)
                    {
                        Vector3 d = points[i] - points[i - 1];
                        lengths[i] = lengths[i - 1] + MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
                    }
                },
                k => target.localPosition = PointOnPath(points, lengths, k));
        }

        // Shakes the camera's local position in its x/y plane and ends where it began. The
        // directions are drawn from UnityEngine.Random when the call is made.
        public static Tweener DOShakePosition(this Camera target, float duration, float strength,
            int vibrato, float randomness, bool fadeOut)
        {
            int count = Math.Max(2, (int)(vibrato * duration));
            Vector3[] offsets = new Vector3[count + 1];
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 1; i < count; i++)
            {
                if (i > 1)
                {
                    angle = angle - 180f + UnityEngine.Random.Range(-randomness, randomness);
                }
                float size = fadeOut ? strength * (count - i) / count : strength;
                float rad = angle * MathF.PI / 180f;
                offsets[i] = new Vector3(MathF.Cos(rad) * size, MathF.Sin(rad) * size, 0);
            }
            Transform transform = target.transform;
            Vector3 start = default(Vector3);
            Tweener tween = new Tweener(target, duration,
                () => start = transform.localPosition,
                k =>
                {
                    float f = Math.Clamp(k, 0f, 1f) * count;
                    int i = Math.Min((int)f, count - 1);
                    Vector3 offset = LerpVector(offsets[i], offsets[i + 1], f - i);
                    transform.localPosition = start + offset;
                });
            tween.easeType = Ease.Linear;
            return tween;
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return FadeColor(target, endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return FadeColor(target, endValue, duration);
        }

        private static Tweener FadeColor(Graphic target, float endValue, float duration)
        {
            return To(target, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration);
        }

        // A tween from the value read when it first plays to endValue.
        private static Tweener To(UnityEngine.Object target, Func<float> getter, Action<float> setter,
            float endValue, float duration)
        {
            float start = 0;
            return new Tweener(target, duration, () => start = getter(), k => setter(start + (endValue - start) * k));
        }

        private static Tweener To(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter,
            Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            return new Tweener(target, duration, () => start = getter(), k => setter(LerpVector(start, endValue, k)));
        }

        private static Vector3 LerpVector(Vector3 a, Vector3 b, float k)
        {
            return new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
        }

        private static float ShortAngle(float delta)
        {
            delta %= 360f;
            if (delta > 180f)
            {
                delta -= 360f;
            }
            else if (delta < -180f)
            {
                delta += 360f;
            }
            return delta;
        }

        private static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float k)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            float wa;
            float wb;
            if (dot > 0.9995f)
            {
                wa = 1f - k;
                wb = k;
            }
            else
            {
                float theta = MathF.Acos(dot);
                float sin = MathF.Sin(theta);
                wa = MathF.Sin((1f - k) * theta) / sin;
                wb = MathF.Sin(k * theta) / sin;
            }
            float x = a.x * wa + b.x * wb;
            float y = a.y * wa + b.y * wb;
            float z = a.z * wa + b.z * wb;
            float w = a.w * wa + b.w * wb;
            float len = MathF.Sqrt(x * x + y * y + z * z + w * w);
            return new Quaternion(x / len, y / len, z / len, w / len);
        }

        private static Vector3 PointOnPath(Vector3[] points, float[] lengths, float k)
        {
            float total = lengths[lengths.Length - 1];
            if (total <= 0)
            {
                return points[points.Length - 1];
            }
            float dist = Math.Clamp(k, 0f, 1f) * total;
            for (int i = 1; i < points.Length; i++)
            {
                if (dist <= lengths[i] || i == points.Length - 1)
                {
                    float seg = lengths[i] - lengths[i - 1];
                    float f = seg > 0 ? (dist - lengths[i - 1]) / seg : 1f;
                    return LerpVector(points[i - 1], points[i], f);
                }
            }
            return points[points.Length - 1];
        }
    }
}
