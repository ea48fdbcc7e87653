/*
 * Moves the camera to each position set on its linked game entity and recolors the camera
 * background from the current theme, both at setup and on every reported theme change.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour, IPositionListener, IThemeListener
{
    public void Init(GameEntity entity)
    {
        entity.AddPositionListener(this);

        // A new player entity is created only to carry this theme listener.
        var playerEntity = Contexts.sharedInstance.player.CreateEntity();
        playerEntity.AddThemeListener(this);
        UpdateTheme();
    }

    public void OnPosition(GameEntity entity, Vector3 value)
    {
        transform.position = value;
    }

    public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
    {
        UpdateTheme();
    }

    //Updates theme
    void UpdateTheme()
    {
        if (Contexts.sharedInstance.player.hasTheme)
            GetComponent<Camera>().backgroundColor = GameServices.ThemeData.GetCurrentThemeData().backgroundColor;
    }
}
