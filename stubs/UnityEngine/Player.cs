// Stand-in for the engine's player loop, the host's handle to it (Player: not an engine class), and
// the engine's Time, Input and Screen. Step runs one frame; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        static bool launched;

        // One frame: time, input edges, Start before a component's first Update (at the first
        // frame then OnApplicationPause(false), as the engine calls it at launch), Update,
        // LateUpdate, then each non-kinematic Rigidbody moves by its velocity, slowed by its drag.
        public static void Step(float _seconds)
        {
            Time.deltaTime = _seconds;
            Time.time += _seconds;
            Input.BeginFrame();

            List<MonoBehaviour> behaviours = Lifecycle.Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Lifecycle.Runs(behaviour))
                {
                    behaviour.started = true;
                    Lifecycle.Call(behaviour, "Start");
                }
            }
            if (!launched)
            {
                launched = true;
                Pause(false);
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Lifecycle.Runs(behaviour))
                {
                    Lifecycle.Call(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Lifecycle.Runs(behaviour))
                {
                    Lifecycle.Call(behaviour, "LateUpdate");
                }
            }
            foreach (GameObject go in GameObject.all.ToArray())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null && !body.isKinematic && go.activeInHierarchy)
                {
                    go.transform.position = go.transform.position + body.velocity * _seconds;
                    body.velocity = body.velocity * Mathf.Clamp01(1f - body.drag * _seconds);
                }
            }
        }

        public static void Pause(bool _paused)
        {
            foreach (MonoBehaviour behaviour in Lifecycle.Behaviours())
            {
                if (Lifecycle.Runs(behaviour))
                {
                    Lifecycle.Call(behaviour, "OnApplicationPause", _paused);
                }
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Lifecycle.Behaviours())
            {
                if (Lifecycle.Runs(behaviour))
                {
                    Lifecycle.Call(behaviour, "OnApplicationQuit");
                }
            }
            PlayerPrefs.Write();
        }

        // Empties the scene, the PlayerPrefs, Time and Input, between tests.
        public static void Clear()
        {
            Lifecycle.Clear();
            launched = false;
            PlayerPrefs.Close();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.SetMouse(Vector2.zero, false);
            Input.BeginFrame();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class Input
    {
        static Vector2 position;
        static bool pressed;
        static bool wasPressed;
        static bool down;
        static bool up;

        public static Vector3 mousePosition { get { return position; } }

        public static bool GetMouseButton(int _button)
        {
            return _button == 0 && pressed;
        }

        public static bool GetMouseButtonDown(int _button)
        {
            return _button == 0 && down;
        }

        public static bool GetMouseButtonUp(int _button)
        {
            return _button == 0 && up;
        }

        // The host's finger (not an engine call): read at the next frame.
        public static void SetMouse(Vector2 _position, bool _pressed)
        {
            position = _position;
            pressed = _pressed;
        }

        internal static void BeginFrame()
        {
            down = pressed && !wasPressed;
            up = !pressed && wasPressed;
            wasPressed = pressed;
        }
    }
}
