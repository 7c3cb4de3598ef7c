// Stand-in for Unity's script attributes (UnityEngine): ExecuteInEditMode, HideInInspector, PropertyAttribute (markers only).
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Class)]
public sealed class ExecuteInEditMode : Attribute { }

[AttributeUsage(AttributeTargets.Field)]
public sealed class HideInInspector : Attribute { }

[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
public abstract class PropertyAttribute : Attribute { }
