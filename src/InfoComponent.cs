/*
 * Config component with title, description, visual and pack visual strings.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config]
public class InfoComponent : IComponent {

    public string title;
    public string description;
	public string visual;
	public string packVisual;
}
