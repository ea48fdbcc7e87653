/// <summary>
/// Component that holds the list of video tutorial listeners stored on an entity.
/// </summary>
public sealed class VideoTutorialListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IVideoTutorialListener> value;
}
