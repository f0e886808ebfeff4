// NOT part of Unity. The host's handle on the engine stand-in: the example host and the tests run
// frames, give input and reset the world through it, where Unity would run its own player loop.
using System;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class HostLoop
    {
        /// <summary>Runs one frame of the given length: Start, input callbacks, Update, invokes,
        /// coroutines, tweens, then the destroys and the scene load asked for during it.</summary>
        public static void Frame(float seconds = 1f / 30f)
        {
            World.Frame(seconds);
        }

        /// <summary>Runs frames of the given length until the given time has passed.</summary>
        public static void Run(float seconds, float frame = 1f / 30f)
        {
            int frames = Mathf.CeilToInt(seconds / frame - 1e-4f);
            for (int i = 0; i < frames; i++)
                World.Frame(frame);
        }

        /// <summary>Destroys every object and clears PlayerPrefs, time, input, coroutines and
        /// tweens: a new world for the next test.</summary>
        public static void Reset()
        {
            World.Reset();
        }

        /// <summary>Creates objects as a scene file or asset would: Awake and OnEnable run when
        /// build returns, once every field is set.</summary>
        public static void Build(Action build)
        {
            World.BeginDefer();
            try
            {
                build();
            }
            finally
            {
                World.EndDefer();
            }
        }

        public static void PressMouse(Vector3 screenPosition)
        {
            Input.mousePosition = screenPosition;
            Input.stagedButtons.Add(0);
        }

        public static void PressKey(KeyCode key)
        {
            Input.stagedKeys.Add(key);
        }

        /// <summary>A touch for the next frame; like Unity on a phone, the mouse position follows
        /// the first touch.</summary>
        public static void Touch(TouchPhase phase, Vector2 screenPosition)
        {
            Touch t = new Touch();
            t.phase = phase;
            t.position = screenPosition;
            Input.stagedTouches.Add(t);
            Input.mousePosition = screenPosition;
        }

        /// <summary>The mouse is released over the object in the next frame: its OnMouseUp and
        /// OnMouseUpAsButton run.</summary>
        public static void ReleaseMouseOver(GameObject target)
        {
            World.mouseReleasedOver = target;
        }

        /// <summary>A pointer click: only an active, interactable button or toggle reacts.</summary>
        public static bool Click(Selectable target)
        {
            if (target == null || !target.isActiveAndEnabled || !target.IsInteractable())
                return false;
            Button button = target as Button;
            if (button != null)
                button.onClick.Invoke();
            Toggle toggle = target as Toggle;
            if (toggle != null)
                toggle.isOn = !toggle.isOn;
            return true;
        }
    }
}
