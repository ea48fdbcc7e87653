/*
 * Moves the selected piece with the finger while dragging on the board. Each drag point is turned
 * into a position relative to the piece tray and offset by a shift, so the piece is drawn up and
 * to the right of the touch. Drag inputs are destroyed after handling.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class GameInputDragSystem : ReactiveSystem<InputEntity>
{
    readonly GameContext gameContext;

    public GameInputDragSystem(Contexts contexts) : base(contexts.input)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputDrag.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return gameContext.isBoard;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var entity in entities)
        {
            if (gameContext.isSelected)
            {
                var selectedEntity = gameContext.selectedEntity;
                if (selectedEntity.canDrag)
                {
                    Vector3 pos;
                    var shiftValue = GetShiftValue(selectedEntity, entity, out pos);

                    if (tempShiftValue.y < shiftValue.y)
                    {
                        tempShiftValue += shiftValue / 3;
                    }

                    var borderEntity = gameContext.pieceTrayEntity;
                    var borderPos = borderEntity.position.value;        

                    // pos - (trayPos - shift) equals the drag point minus the tray position plus
                    // the shift.
                    pos -= borderPos - shiftValue;
                    selectedEntity.ReplacePosition(pos);
                }
            }
            else
            {
                tempShiftValue = Vector3.zero;
            }

            entity.Destroy();
        }
    }

    Vector3 tempShiftValue = Vector3.zero;
    Vector3 GetShiftValue(GameEntity selectedEntity, InputEntity entity, out Vector3 pos)
    {
        var selectedEntityConfig = ConfigManager.GetConfigEntity(selectedEntity);
        

        // Shift x is a quarter tile width. Shift y is one tile height plus tileHeight ×
        // GetLength(1) × PIECE_SCALE × (ortho size / base size), with the camera ratio scaling
        // only the second term. E.g. a 1×1 tile, 3 rows, PIECE_SCALE 0.5 and ratio 1 give (0.25,
        // 2.5).
        Vector3 shiftValue = new Vector3(
            selectedEntityConfig.gridConfig.tileSize.x/4f,
             selectedEntityConfig.gridConfig.tileSize.y + selectedEntityConfig.gridConfig.tileSize.y * selectedEntity.grid.array.GetLength(1) * Constants.Game.PIECE_SCALE
            * (gameContext.cameraEntity.orthographic.size / Constants.Game.BASE_CAMERA_ORTOGRAPHIC_SIZE)
            );
        pos = entity.inputDrag.value;
        return shiftValue;
    }
}
