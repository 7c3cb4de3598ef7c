// Stand-in for Behavior Designer's task base classes, TaskStatus and task attributes (BehaviorDesigner.Runtime.Tasks).
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    public abstract class Task
    {
        protected GameObject gameObject;

        internal void Attach(GameObject owner) => gameObject = owner;

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() => TaskStatus.Success;
    }

    public abstract class Action : Task { }
    public abstract class Conditional : Task { }

    public class TaskCategoryAttribute : Attribute { readonly string category; public TaskCategoryAttribute(string category) => this.category = category; }
    public class TaskDescriptionAttribute : Attribute { readonly string description; public TaskDescriptionAttribute(string description) => this.description = description; }
    public class TaskIconAttribute : Attribute { readonly string iconPath; public TaskIconAttribute(string iconPath) => this.iconPath = iconPath; }
    public class TaskNameAttribute : Attribute { readonly string name; public TaskNameAttribute(string name) => this.name = name; }
    public class TooltipAttribute : Attribute { readonly string tooltip; public TooltipAttribute(string tooltip) => this.tooltip = tooltip; }
}
