// working replacement of Entitas: the code generator's attributes (markers only; the generated code is in the project)
using System;

namespace Entitas.CodeGeneration.Attributes {

    public class ContextAttribute : Attribute {
        public readonly string contextName;

        public ContextAttribute(string contextName) {
            this.contextName = contextName;
        }
    }

    public class UniqueAttribute : Attribute {
    }

    public class UniquePrefixAttribute : Attribute {
        public readonly string prefix;

        public UniquePrefixAttribute(string prefix) {
            this.prefix = prefix;
        }
    }

    public enum EventType {
        Added,
        Removed
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EventAttribute : Attribute {
        public readonly bool bindToEntity;
        public readonly EventType eventType;
        public readonly int priority;

        public EventAttribute(bool bindToEntity, EventType eventType = EventType.Added, int priority = 0) {
            this.bindToEntity = bindToEntity;
            this.eventType = eventType;
            this.priority = priority;
        }
    }

    public class EntityIndexAttribute : Attribute {
    }
}
