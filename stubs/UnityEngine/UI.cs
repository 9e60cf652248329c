// Stand-in for the engine's UI parts that the scripts call: Graphic (color, CrossFadeAlpha and its
// CanvasRenderer's alpha on virtual time), Image, Text, Button and InputField. Nothing is drawn.
using System;

namespace UnityEngine
{
    public class CanvasRenderer
    {
        float from = 1, to = 1, duration;
        double start;

        public float GetAlpha() =>
            duration <= 0 ? to : from + (to - from) * (float)Math.Clamp((Engine.Time - start) / duration, 0, 1);

        public void SetAlpha(float alpha) { from = to = alpha; duration = 0; }

        internal void Fade(float alpha, float seconds)
        {
            from = GetAlpha();
            to = alpha;
            start = Engine.Time;
            duration = seconds;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.Fade(alpha, duration);
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
