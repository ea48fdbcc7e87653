/// <summary>
/// Groups the camera systems, running target panning before orthographic resizing.
/// </summary>
public class CameraSystems : Feature
{
    public CameraSystems(Contexts contexts)
    {
        Add(new CameraTargetSystem(contexts));
        Add(new CameraSizeSystem(contexts));
    }
}
