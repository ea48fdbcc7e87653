/*
 * View that links to an Entitas entity and context and can be shown.
 */
using Entitas;

public interface IView
{
    void Link(IEntity entity, IContext context);
    void Show();
}
