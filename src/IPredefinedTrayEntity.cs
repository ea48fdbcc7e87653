/// <summary>
/// Entity access to a predefined tray of piece blocks: read, check, add, replace and remove.
/// </summary>
public interface IPredefinedTrayEntity
{
    PredefinedTrayComponent predefinedTray { get; }
    bool hasPredefinedTray { get; }

    void AddPredefinedTray(PieceBlock[] newPieces);
    void ReplacePredefinedTray(PieceBlock[] newPieces);
    void RemovePredefinedTray();
}
