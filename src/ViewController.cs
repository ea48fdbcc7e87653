/*
 * Base view that links its GameObject to an entity and activates the object when shown.
 */
using UnityEngine;
using Entitas.Unity;
using Entitas;

public class ViewController : MonoBehaviour, IView {
	public virtual void Link (IEntity entity, IContext context) {
		gameObject.Link(entity, context);

    }

    public virtual void Show()
    {
		gameObject.SetActive(true);
	}
}
