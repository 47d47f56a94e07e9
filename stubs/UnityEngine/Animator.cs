// Stand-in for Unity's Animator. The host sets up what an animator controller asset would hold: states on
// layers with clip lengths, the state that follows a clip, animation events, a child that a clip keeps active,
// and the trigger or bool parameters that lead into states. The frame loop advances every active animator.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animator : Behaviour
    {
        class State
        {
            public string name, next;
            public int layer;
            public float length;
            public AnimationEvent[] events;
            public string active;
        }
        class Transition
        {
            public string parameter, to, from;
            public int layer;
        }
        class Controller
        {
            public readonly List<State> states = new List<State>();
            public readonly List<Transition> transitions = new List<Transition>();
        }

        Controller controller = new Controller();
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        HashSet<string> triggers = new HashSet<string>();
        Dictionary<int, (State state, float time, bool done)> playing = new Dictionary<int, (State, float, bool)>();
        bool updated;

        internal void Restart()
        {
            updated = false;
            parameters = new Dictionary<string, object>();
            triggers = new HashSet<string>();
            playing = new Dictionary<int, (State, float, bool)>();
        }

        /// <summary>Host side: a state on a layer; the first state of a layer is where it starts.</summary>
        public void AddState(string name, float length = 0, string next = null, int layer = 0, params AnimationEvent[] events) =>
            controller.states.Add(new State { name = name, length = length, next = next, layer = layer, events = events });

        /// <summary>Host side: the child at the path is active only while the state's clip plays, as an IsActive curve makes it.</summary>
        public void AddActiveCurve(string state, string path) => controller.states.First(s => s.name == state).active = path;

        /// <summary>Host side: a trigger, or a bool while true, leads into the state (only from the state named, if any).</summary>
        public void AddTransition(string parameter, string state, string from = null, int layer = 0) =>
            controller.transitions.Add(new Transition { parameter = parameter, to = state, from = from, layer = layer });

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;

        /// <summary>Enters the state; a state already playing keeps going.</summary>
        public void Play(string stateName, int layer = -1)
        {
            State state = controller.states.FirstOrDefault(s => s.name == stateName && (layer < 0 || s.layer == layer));
            if (state == null)
            {
                state = new State { name = stateName, layer = layer < 0 ? 0 : layer, events = new AnimationEvent[0] };
                controller.states.Add(state);
            }
            if (Current(state.layer) != state) playing[state.layer] = (state, 0, false);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = Current(layerIndex)?.name };
        /// <summary>None until the animator's first update since it was switched on, as in Unity.</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => updated && Current(layerIndex) is State s && s.length > 0
            ? new[] { new AnimatorClipInfo { clip = new AnimationClip { name = s.name, length = s.length } } }
            : new AnimatorClipInfo[0];

        State Current(int layer)
        {
            if (playing.TryGetValue(layer, out var p)) return p.state;
            State first = controller.states.FirstOrDefault(s => s.layer == layer);
            if (first != null) playing[layer] = (first, 0, false);
            return first;
        }

        State Find(string name, int layer) => controller.states.FirstOrDefault(s => s.name == name && s.layer == layer);

        internal void Advance(float dt)
        {
            updated = true;
            foreach (Transition t in controller.transitions)
            {
                State current = Current(t.layer);
                if (current?.name == t.to || (t.from != null && current?.name != t.from)) continue;
                if (triggers.Remove(t.parameter) || GetBool(t.parameter)) Play(t.to, t.layer);
            }
            foreach (int layer in controller.states.Select(s => s.layer).Distinct().ToList())
            {
                State state = Current(layer);
                (_, float time, bool done) = playing[layer];
                if (done) continue;
                float end = time + dt;
                bool finished = end >= state.length;
                foreach (AnimationEvent e in state.events.Where(e => e.time >= time && (e.time < end || finished)))
                    gameObject.SendMessage(e.functionName);
                if (!playing.TryGetValue(layer, out var now) || now.state != state || now.time != time) continue;
                if (finished && state.next != null) playing[layer] = (Find(state.next, layer), 0, false);
                else playing[layer] = (state, finished ? state.length : end, finished);
            }
            foreach (State s in controller.states.Where(s => s.active != null))
            {
                GameObject child = transform.Find(s.active)?.gameObject;
                bool on = playing.TryGetValue(s.layer, out var p) && p.state == s && !p.done;
                if (child != null && child.activeSelf != on) child.SetActive(on);
            }
        }
    }
}
