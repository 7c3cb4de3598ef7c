// Stand-in for Unity's Component and Behaviour (UnityEngine): owner GameObject, component lookups, enabled state.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Component : Object
{
    internal GameObject go;

    public GameObject gameObject => go;
    public Transform transform => go?.tr;
    public string tag { get => go.tag; set => go.tag = value; }
    public bool CompareTag(string tag) => go.tag == tag;
    internal override string GetName() => go != null ? go.name : base.GetName();
    internal override void SetName(string value) { if (go != null) go.name = value; else base.SetName(value); }

    public T GetComponent<T>() => go.GetComponent<T>();
    public Component GetComponent(Type type) => go.GetComponent(type);
    public Component GetComponent(string type) => go.GetComponent(type);
    public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
    public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
    public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => go.GetComponentsInChildren(includeInactive, result);
    public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);

    /// <summary>Stand-in hook: per-frame work of engine components (not MonoBehaviours), called by EngineLoop when enabled and active.</summary>
    internal virtual void EngineUpdate(float deltaTime) { }
    /// <summary>Stand-in hook: called right after AddComponent (or Instantiate) creates the component.</summary>
    internal virtual void EngineOnAdd() { }
    /// <summary>Stand-in hook: called when the component is removed by Destroy/DestroyImmediate.</summary>
    internal virtual void EngineOnDestroy() { }
    /// <summary>Life-cycle sync (Awake/OnEnable/OnDisable); only MonoBehaviour does anything.</summary>
    internal virtual void RefreshState() { }
    internal virtual bool EngineEnabled => true;
}

public class Behaviour : Component
{
    internal bool enabledFlag = true;

    public bool enabled
    {
        get => enabledFlag;
        set
        {
            if (enabledFlag == value) return;
            enabledFlag = value;
            if (go != null && EngineLoop.suppressLifecycle == 0) RefreshState();
        }
    }
    public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy;
    internal override bool EngineEnabled => enabledFlag;
}
