// working replacement of Entitas: Entitas.Unity's link between a GameObject and an entity
using UnityEngine;

namespace Entitas.Unity {

    public class EntityLink : MonoBehaviour {
        public IEntity entity { get; private set; }
        public IContext context { get; private set; }

        public void Link(IEntity entity, IContext context) {
            this.entity = entity;
            this.context = context;
        }

        public void Unlink() {
            entity = null;
            context = null;
        }
    }

    public static class GameObjectExtension {
        // a pooled object keeps its EntityLink component and is linked again later
        public static EntityLink Link(this GameObject gameObject, IEntity entity, IContext context) {
            var link = gameObject.GetEntityLink() ?? gameObject.AddComponent<EntityLink>();
            link.Link(entity, context);
            return link;
        }

        public static void Unlink(this GameObject gameObject) {
            gameObject.GetEntityLink()?.Unlink();
        }

        public static EntityLink GetEntityLink(this GameObject gameObject) {
            var link = gameObject.GetComponent<EntityLink>();
            return link != null ? link : null;
        }
    }
}
