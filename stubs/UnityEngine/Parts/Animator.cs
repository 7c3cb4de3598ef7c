// Stand-in for Unity's Animator and animation types (UnityEngine): kept parameters and the state played, no clips are sampled.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine;

public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

public enum AnimationBlendMode { Blend = 0, Additive = 1 }

public class RuntimeAnimatorController : Object { }

public sealed class AnimationEvent
{
    public int intParameter { get; set; }
    public string stringParameter { get; set; } = "";
    public float time { get; set; }
}

public struct AnimatorStateInfo
{
    internal int hash, tag;
    internal float len, norm;
    internal bool looping;
    public int shortNameHash => hash;
    public int tagHash => tag;
    public float length => len;
    public float normalizedTime => norm;
    public bool loop => looping;
}

public struct AnimatorTransitionInfo
{
    internal float norm;
    public float normalizedTime => norm;
}

public abstract class StateMachineBehaviour : ScriptableObject
{
    /// <summary>
    /// Play never calls these callbacks in this stub, unlike Unity, which calls them when a state
    /// with this behaviour is entered or left.
    /// </summary>
    public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
}

public sealed class Animator : Behaviour
{
    readonly Dictionary<int, int> ints = new Dictionary<int, int>();
    readonly Dictionary<int, float> floats = new Dictionary<int, float>();
    readonly HashSet<int> triggers = new HashSet<int>();
    readonly List<AnimatorStateInfo> layers = new List<AnimatorStateInfo> { default };

    public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    public float speed { get; set; } = 1f;
    public int layerCount => layers.Count;

    // A fixed, deterministic 32-bit FNV-1a hash of the UTF-8 name.
    public static int StringToHash(string name)
    {
        uint h = 2166136261;
        foreach (byte b in Encoding.UTF8.GetBytes(name ?? "")) { h ^= b; h *= 16777619; }
        return unchecked((int)h);
    }

    public void SetInteger(string name, int value) => ints[StringToHash(name)] = value;
    public void SetInteger(int id, int value) => ints[id] = value;
    public int GetInteger(string name) => GetInteger(StringToHash(name));
    public int GetInteger(int id) => ints.TryGetValue(id, out var v) ? v : 0;
    public void SetFloat(string name, float value) => floats[StringToHash(name)] = value;
    /// <summary>
    /// The trigger is only added to a set that nothing here reads or clears, unlike Unity, where a
    /// set trigger is consumed by the transition it fires.
    /// </summary>
    public void SetTrigger(string name) => triggers.Add(StringToHash(name));

    // Enters the state at once (no transition); the state's tag is taken to be its name, and its length 1 s.
    public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
    {
        // A layer of -1 plays on layer 0 in this stub, unlike Unity, where -1 plays the first
        // state with that name found on any layer.
        if (layer < 0) layer = 0;
        while (layers.Count <= layer) layers.Add(default);
        int h = StringToHash(stateName);
        layers[layer] = new AnimatorStateInfo { hash = h, tag = h, len = 1f, norm = normalizedTime };
    }

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => layerIndex >= 0 && layerIndex < layers.Count ? layers[layerIndex] : default;
    /// <summary>
    /// This always gives a default value, and IsInTransition always gives false, because this stub
    /// switches states at once and never blends between them, unlike Unity.
    /// </summary>
    public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) => default;
    public bool IsInTransition(int layerIndex) => false;

    internal override void EngineUpdate(float deltaTime)
    {
        for (int i = 0; i < layers.Count; i++)
        {
            var s = layers[i];
            if (s.hash == 0 || s.len <= 0f) continue;
            s.norm += deltaTime * speed / s.len;
            layers[i] = s;
        }
    }
}
