// Stand-in for DOTween (DG.Tweening): each tween moves its value linearly on the engine's clock
// and ends exactly on the end value.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOValue(this Slider target, float endValue, float duration) =>
            Engine.Tween(target.value, endValue, duration, v => target.value = v);
    }

    public static class DOVirtual
    {
        public static void Float(float from, float to, float duration, Action<float> onVirtualUpdate) =>
            Engine.Tween(from, to, duration, onVirtualUpdate);
    }
}
