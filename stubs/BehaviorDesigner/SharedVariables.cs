// Stand-in for Behavior Designer's shared variables (BehaviorDesigner.Runtime): named values shared by a tree's tasks.
using System;
using System.Globalization;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        public string Name { get; set; }
        public abstract object GetValue();
        public abstract void SetValue(object value);
        internal abstract Type ValueType { get; }
    }

    public abstract class SharedVariable<T> : SharedVariable
    {
        public T Value { get; set; }
        public override object GetValue() => Value;
        public override void SetValue(object value) =>
            Value = value is T v ? v : value == null ? default : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        internal override Type ValueType => typeof(T);
    }

    public class SharedFloat : SharedVariable<float>
    {
        public static implicit operator SharedFloat(float value) => new SharedFloat { Value = value };
    }

    public class SharedVector3 : SharedVariable<Vector3> { }

    // Holds a value set by Behavior.SetVariableValue under a name the tree does not declare.
    sealed class ObjectVariable : SharedVariable<object> { }
}
