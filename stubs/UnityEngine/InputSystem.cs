// Stands in for Unity's Input System: action maps and actions with keyboard bindings and 1D-axis
// composites, their started, performed and canceled callbacks, and ReadValue. The host presses
// and releases keys by their control name (escape, space, w, leftArrow, ...).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public enum InputActionType { Value, Button, PassThrough }

    public class InputActionMap
    {
        readonly List<InputAction> actions = new List<InputAction>();
        public string name;
        public InputActionMap(string name = null) { this.name = name; }
        public InputAction AddAction(string name, InputActionType type = InputActionType.Value, string binding = null)
        {
            var a = new InputAction(name, type, binding);
            actions.Add(a);
            return a;
        }
        public void Enable() { foreach (var a in actions) a.Enable(); }
        public void Disable() { foreach (var a in actions) a.Disable(); }
    }

    public class InputAction
    {
        static readonly HashSet<string> held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly List<InputAction> enabledActions = new List<InputAction>();
        readonly List<(string key, float value)> bindings = new List<(string, float)>();
        bool active;

        public string name;
        public InputActionType type;
        public event Action<CallbackContext> started, performed, canceled;
        public bool enabled => enabledActions.Contains(this);

        public InputAction(string name = null, InputActionType type = InputActionType.Value, string binding = null)
        {
            this.name = name;
            this.type = type;
            if (binding != null) AddBinding(binding);
        }

        static string Key(string path) => path.Substring(path.LastIndexOf('/') + 1);

        public void AddBinding(string path) => bindings.Add((Key(path), 1));
        /// <summary>
        /// The composite name is ignored here, so every composite acts as a 1D axis. Unity also has
        /// other composites, such as 2DVector.
        /// </summary>
        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax(this);

        public struct CompositeSyntax
        {
            readonly InputAction action;
            internal CompositeSyntax(InputAction action) { this.action = action; }
            public CompositeSyntax With(string name, string binding)
            {
                action.bindings.Add((Key(binding), name == "Negative" ? -1 : 1));
                return this;
            }
        }

        public struct CallbackContext
        {
            public InputAction action;
            public T ReadValue<T>() where T : struct => action.ReadValue<T>();
        }

        public void Enable() { if (!enabled) enabledActions.Add(this); }
        /// <summary>
        /// Disable drops the action silently here. Unity cancels an action that is in progress and
        /// calls its canceled callbacks.
        /// </summary>
        public void Disable() { enabledActions.Remove(this); active = false; }

        public T ReadValue<T>() where T : struct
        {
            float v = Mathf.Clamp(bindings.Where(b => held.Contains(b.key)).Sum(b => b.value), -1, 1);
            return (T)(object)v;
        }

        internal static void Reset() { held.Clear(); enabledActions.Clear(); }

        internal static void Press(string key, bool down)
        {
            if (down) held.Add(key); else held.Remove(key);
            foreach (var a in enabledActions.ToArray())
            {
                if (!a.bindings.Any(b => string.Equals(b.key, key, StringComparison.OrdinalIgnoreCase))) continue;
                bool now = a.ReadValue<float>() != 0 || (a.type == InputActionType.Button && a.bindings.Any(b => held.Contains(b.key)));
                var ctx = new CallbackContext { action = a };
                if (now && !a.active) { a.active = true; Fire(a.started, ctx); Fire(a.performed, ctx); }
                else if (now) Fire(a.performed, ctx);
                else if (a.active) { a.active = false; Fire(a.canceled, ctx); }
            }
        }

        static void Fire(Action<CallbackContext> callbacks, CallbackContext ctx)
        {
            if (callbacks == null) return;
            foreach (Action<CallbackContext> c in callbacks.GetInvocationList()) Engine.Guard(() => c(ctx));
        }
    }
}
