/*
 * Provides cached Entitas matchers that pick GameEntity instances by the components they carry,
 * for use in groups, collectors and systems. Four static helpers pass component indices or
 * existing matchers to Matcher<GameEntity>.AllOf and AnyOf to build compound queries. Each named
 * property builds an all-of matcher on one index from GameComponentsLookup the first time it is
 * read, stores it in its paired static field, and returns that same instance on every later read.
 * Each cached matcher also receives GameComponentsLookup.componentNames, so its text form can show
 * component names instead of bare indices.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Has only static members. Read the named properties directly, or pass them into the AllOf and
/// AnyOf helpers below to query for several components at once.
/// </summary>
public sealed class GameMatcher {

    /// <summary>
    /// Builds a new matcher that requires every listed component index, passing the indices
    /// straight to Matcher&lt;GameEntity&gt;.AllOf. Unlike the named properties, the result is not
    /// cached and gets no componentNames here. For example, AllOf(GameComponentsLookup.Block,
    /// GameComponentsLookup.GridPosition) accepts an entity only if it carries both components.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AllOf(indices);
    }

    /// <summary>
    /// Lets Entitas merge the component indices of the given matchers into one all-of matcher. For
    /// example, AllOf(GameMatcher.Piece, GameMatcher.Position) accepts only entities that carry
    /// both Piece and Position.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a new matcher that accepts an entity carrying at least one of the listed indices. For
    /// example, AnyOf(GameComponentsLookup.Angle, GameComponentsLookup.Scale) matches an entity
    /// that has Angle, Scale or both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Merges the indices of the given matchers into an any-of matcher. Because the return type is
    /// IAnyOfMatcher rather than plain IMatcher, the further conditions Entitas offers on that
    /// interface stay available to the caller.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// Cache for the Angle matcher. It stays null until Angle is first read, then holds the single
    /// instance that every later read returns.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAngle;

    /// <summary>
    /// Returns a matcher that accepts any entity carrying the Angle component, whatever other
    /// components it also has.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Angle {
        get {
            // This null check means construction happens only once; after the field is set, every
            // later read skips the branch and does not allocate.
            if (_matcherAngle == null) {
                // The cast to the concrete Matcher<GameEntity> type is what lets the next line set
                // componentNames on the result of AllOf.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Angle);
                // Gives the matcher the names from GameComponentsLookup, so when it is printed it
                // lists component names rather than index numbers.
                matcher.componentNames = GameComponentsLookup.componentNames;
                // The matcher is stored only after its names are set, so the cached field never
                // holds a matcher that lacks them.
                _matcherAngle = matcher;
            }

            // Every caller receives this same shared instance, so a change made through one
            // caller's reference would be seen by all the others.
            return _matcherAngle;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAngleListener;

    /// <summary>
    /// Built from its own index, GameComponentsLookup.AngleListener, so it does not require the
    /// Angle component. It follows the same build-once pattern as Angle.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AngleListener {
        get {
            if (_matcherAngleListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AngleListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAngleListener = matcher;
            }

            return _matcherAngleListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAnimatingEntity;

    /// <summary>
    /// Accepts entities that carry AnimatingEntity. Like every property here, it is a single-index
    /// all-of matcher that can also be passed to the matcher overloads of AllOf or AnyOf.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AnimatingEntity {
        get {
            if (_matcherAnimatingEntity == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AnimatingEntity);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnimatingEntity = matcher;
            }

            return _matcherAnimatingEntity;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBePlaced;

    /// <summary>
    /// Building this matcher depends only on Entitas and GameComponentsLookup, not on any context
    /// or entity, so it can be read before any entity exists.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BePlaced {
        get {
            if (_matcherBePlaced == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BePlaced);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBePlaced = matcher;
            }

            return _matcherBePlaced;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBlockColor;

    /// <summary>
    /// Selects on BlockColor alone, independently of Block below. To match entities that need both,
    /// use AllOf(GameMatcher.Block, GameMatcher.BlockColor).
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BlockColor {
        get {
            if (_matcherBlockColor == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BlockColor);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBlockColor = matcher;
            }

            return _matcherBlockColor;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBlock;

    /// <summary>
    /// Matches on GameComponentsLookup.Block only. When a query also needs a position or a color,
    /// combine this matcher with others through the helpers above.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Block {
        get {
            if (_matcherBlock == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Block);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBlock = matcher;
            }

            return _matcherBlock;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBoard;

    /// <summary>
    /// Single-index matcher for Board. It is created on the first read and returned from
    /// _matcherBoard on every read after that.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Board {
        get {
            if (_matcherBoard == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Board);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBoard = matcher;
            }

            return _matcherBoard;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBreakable;

    /// <summary>
    /// Because the instance is cached, two reads of Breakable return the same object, so comparing
    /// them by reference gives true.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Breakable {
        get {
            if (_matcherBreakable == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Breakable);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBreakable = matcher;
            }

            return _matcherBreakable;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCamera;

    /// <summary>
    /// Accepts entities that carry Camera, whether or not they also carry Orthographic or
    /// CameraTarget; those two have their own matchers in this class.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Camera {
        get {
            if (_matcherCamera == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Camera);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCamera = matcher;
            }

            return _matcherCamera;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCameraTarget;

    /// <summary>
    /// Cached matcher on the CameraTarget index. After its first read it costs only a null check
    /// and a field load.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CameraTarget {
        get {
            if (_matcherCameraTarget == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CameraTarget);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCameraTarget = matcher;
            }

            return _matcherCameraTarget;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChangeScoreCommand;

    /// <summary>
    /// Matches entities that carry ChangeScoreCommand. This class has no listener matcher paired
    /// with it, unlike CheckBoardCommand below.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ChangeScoreCommand {
        get {
            if (_matcherChangeScoreCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ChangeScoreCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChangeScoreCommand = matcher;
            }

            return _matcherChangeScoreCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCheckBoardCommand;

    /// <summary>
    /// Selects on the CheckBoardCommand index only. An entity that carries only
    /// CheckBoardCommandListener does not match it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CheckBoardCommand {
        get {
            if (_matcherCheckBoardCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CheckBoardCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCheckBoardCommand = matcher;
            }

            return _matcherCheckBoardCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCheckBoardCommandListener;

    /// <summary>
    /// A separate cached matcher for the CheckBoardCommandListener index, built the same way as
    /// CheckBoardCommand but stored in its own field.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CheckBoardCommandListener {
        get {
            if (_matcherCheckBoardCommandListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CheckBoardCommandListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCheckBoardCommandListener = matcher;
            }

            return _matcherCheckBoardCommandListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollide;

    /// <summary>
    /// Matches entities that carry Collide. Two related matchers follow, on CollideListener and
    /// CollideRemovedListener, and each uses its own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Collide {
        get {
            if (_matcherCollide == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Collide);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollide = matcher;
            }

            return _matcherCollide;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollideListener;

    /// <summary>
    /// Requires only the CollideListener index, so an entity can match this matcher without
    /// matching Collide.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CollideListener {
        get {
            if (_matcherCollideListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CollideListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollideListener = matcher;
            }

            return _matcherCollideListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollideRemovedListener;

    /// <summary>
    /// Kept apart from CollideListener by using a different index, so an entity that holds one of
    /// the two is not accepted by the other's matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CollideRemovedListener {
        get {
            if (_matcherCollideRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CollideRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollideRemovedListener = matcher;
            }

            return _matcherCollideRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherControlPlacePieceCommand;

    /// <summary>
    /// Built from GameComponentsLookup.ControlPlacePieceCommand on the first read; later reads skip
    /// construction and return the stored instance.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ControlPlacePieceCommand {
        get {
            if (_matcherControlPlacePieceCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ControlPlacePieceCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherControlPlacePieceCommand = matcher;
            }

            return _matcherControlPlacePieceCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherControlPlacePieceCommandListener;

    /// <summary>
    /// Cached in _matcherControlPlacePieceCommandListener. It is independent of the
    /// ControlPlacePieceCommand matcher above and does not require that component.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ControlPlacePieceCommandListener {
        get {
            if (_matcherControlPlacePieceCommandListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ControlPlacePieceCommandListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherControlPlacePieceCommandListener = matcher;
            }

            return _matcherControlPlacePieceCommandListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCreateNewPiecesCommand;

    /// <summary>
    /// Accepts entities carrying CreateNewPiecesCommand. Pass it to AllOf or AnyOf together with
    /// other matchers to narrow or widen the selection.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CreateNewPiecesCommand {
        get {
            if (_matcherCreateNewPiecesCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CreateNewPiecesCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCreateNewPiecesCommand = matcher;
            }

            return _matcherCreateNewPiecesCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCreateNewPiecesCommandListener;

    /// <summary>
    /// Uses the CreateNewPiecesCommandListener index alone. Its instance is distinct from the
    /// CreateNewPiecesCommand matcher even though both are built the same way.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CreateNewPiecesCommandListener {
        get {
            if (_matcherCreateNewPiecesCommandListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CreateNewPiecesCommandListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCreateNewPiecesCommandListener = matcher;
            }

            return _matcherCreateNewPiecesCommandListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDamageBlocksCommand;

    /// <summary>
    /// Single-index all-of matcher for DamageBlocksCommand. It is created once and reused by every
    /// caller afterwards.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DamageBlocksCommand {
        get {
            if (_matcherDamageBlocksCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DamageBlocksCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDamageBlocksCommand = matcher;
            }

            return _matcherDamageBlocksCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDamageBlocksCommandListener;

    /// <summary>
    /// Matches the DamageBlocksCommandListener index only. An entity that carries only
    /// DamageBlocksCommand is not accepted.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DamageBlocksCommandListener {
        get {
            if (_matcherDamageBlocksCommandListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DamageBlocksCommandListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDamageBlocksCommandListener = matcher;
            }

            return _matcherDamageBlocksCommandListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDamagedPosition;

    /// <summary>
    /// Selects entities that carry DamagedPosition. This class has no listener matcher for this
    /// component.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DamagedPosition {
        get {
            if (_matcherDamagedPosition == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DamagedPosition);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDamagedPosition = matcher;
            }

            return _matcherDamagedPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDeactivatedTurn;

    /// <summary>
    /// Cached matcher for DeactivatedTurn. Like the others, it carries the shared component names
    /// so that printing it shows a readable name.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DeactivatedTurn {
        get {
            if (_matcherDeactivatedTurn == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DeactivatedTurn);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDeactivatedTurn = matcher;
            }

            return _matcherDeactivatedTurn;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDestroyed;

    /// <summary>
    /// Accepts entities that carry Destroyed. Combining it with another matcher through AllOf
    /// requires both components at once.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Destroyed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDestroyedListener;

    /// <summary>
    /// Built on the DestroyedListener index. It is independent of Destroyed, so an entity can match
    /// either one without matching the other.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DestroyedListener {
        get {
            if (_matcherDestroyedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DestroyedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDestroyedListener = matcher;
            }

            return _matcherDestroyedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDrag;

    /// <summary>
    /// Matches entities that carry Drag. It is built lazily and stored in _matcherDrag after the
    /// first read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Drag {
        get {
            if (_matcherDrag == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Drag);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDrag = matcher;
            }

            return _matcherDrag;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExecute;

    /// <summary>
    /// Single-index matcher for Execute. ExecuteListener, ExecuteTimer and ExecuteTimerListener
    /// below each use their own index and do not include this one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Execute {
        get {
            if (_matcherExecute == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Execute);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExecute = matcher;
            }

            return _matcherExecute;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExecuteListener;

    /// <summary>
    /// Accepts entities with the ExecuteListener index and ignores whether they also carry Execute.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ExecuteListener {
        get {
            if (_matcherExecuteListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExecuteListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExecuteListener = matcher;
            }

            return _matcherExecuteListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExecuteTimer;

    /// <summary>
    /// Matches on ExecuteTimer alone. To require both Execute and ExecuteTimer, use
    /// AllOf(GameMatcher.Execute, GameMatcher.ExecuteTimer).
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ExecuteTimer {
        get {
            if (_matcherExecuteTimer == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExecuteTimer);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExecuteTimer = matcher;
            }

            return _matcherExecuteTimer;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExecuteTimerListener;

    /// <summary>
    /// Cached matcher for the ExecuteTimerListener index, built with the same null-check, cast and
    /// naming steps as Angle.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ExecuteTimerListener {
        get {
            if (_matcherExecuteTimerListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExecuteTimerListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExecuteTimerListener = matcher;
            }

            return _matcherExecuteTimerListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameHealthListener;

    /// <summary>
    /// Built on the GameHealthListener index rather than Health, so it matches entities that carry
    /// that listener whether or not they carry Health.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameHealthListener {
        get {
            if (_matcherGameHealthListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameHealthListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameHealthListener = matcher;
            }

            return _matcherGameHealthListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameScoreListener;

    /// <summary>
    /// Uses the GameScoreListener index, which is separate from Score; an entity carrying only
    /// Score does not match it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameScoreListener {
        get {
            if (_matcherGameScoreListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameScoreListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameScoreListener = matcher;
            }

            return _matcherGameScoreListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameSelectedListener;

    /// <summary>
    /// Matches the GameSelectedListener index. It does not require Selected and does not include
    /// GameSelectedRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameSelectedListener {
        get {
            if (_matcherGameSelectedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameSelectedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameSelectedListener = matcher;
            }

            return _matcherGameSelectedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameSelectedRemovedListener;

    /// <summary>
    /// A separate index from GameSelectedListener, so the two listener matchers select disjoint
    /// requirements, though one entity may carry both.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameSelectedRemovedListener {
        get {
            if (_matcherGameSelectedRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameSelectedRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameSelectedRemovedListener = matcher;
            }

            return _matcherGameSelectedRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameSession;

    /// <summary>
    /// Accepts entities that carry GameSession. It is built once on the first read and shared
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameSession {
        get {
            if (_matcherGameSession == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameSession);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameSession = matcher;
            }

            return _matcherGameSession;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameVisualListener;

    /// <summary>
    /// Built on the GameVisualListener index. The Visual matcher at the end of the class is a
    /// different index and a different instance.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameVisualListener {
        get {
            if (_matcherGameVisualListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameVisualListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameVisualListener = matcher;
            }

            return _matcherGameVisualListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGrid;

    /// <summary>
    /// Selects entities with Grid. This is independent of ParentGrid and GridPosition, each of
    /// which has its own matcher below.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Grid {
        get {
            if (_matcherGrid == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Grid);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGrid = matcher;
            }

            return _matcherGrid;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGridPosition;

    /// <summary>
    /// Matches on GridPosition alone. It is often useful with AllOf alongside another matcher, such
    /// as Block, to require both components.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GridPosition {
        get {
            if (_matcherGridPosition == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GridPosition);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGridPosition = matcher;
            }

            return _matcherGridPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGridSize;

    /// <summary>
    /// Cached single-index matcher for GridSize. Reading it never touches any entity or context.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GridSize {
        get {
            if (_matcherGridSize == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GridSize);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGridSize = matcher;
            }

            return _matcherGridSize;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealth;

    /// <summary>
    /// Accepts entities that carry Health. GameHealthListener above is a separate index, so this
    /// matcher does not require it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Health {
        get {
            if (_matcherHealth == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Health);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealth = matcher;
            }

            return _matcherHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherId;

    /// <summary>
    /// Matches entities that carry Id. The cached instance is returned unchanged on every read
    /// after the first.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Id {
        get {
            if (_matcherId == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Id);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLoadLevelCommand;

    /// <summary>
    /// Single-index matcher for LoadLevelCommand. This class has no listener matcher paired with
    /// it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> LoadLevelCommand {
        get {
            if (_matcherLoadLevelCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LoadLevelCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLoadLevelCommand = matcher;
            }

            return _matcherLoadLevelCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMecanim;

    /// <summary>
    /// Selects on Mecanim. MecanimListener below uses its own index and is not implied by this
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Mecanim {
        get {
            if (_matcherMecanim == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Mecanim);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMecanim = matcher;
            }

            return _matcherMecanim;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMecanimListener;

    /// <summary>
    /// Matches the MecanimListener index only, built and cached the same way as Mecanim.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MecanimListener {
        get {
            if (_matcherMecanimListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MecanimListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMecanimListener = matcher;
            }

            return _matcherMecanimListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOrthographic;

    /// <summary>
    /// Accepts entities that carry Orthographic, independently of Camera. Use AllOf with both
    /// matchers to require them together.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Orthographic {
        get {
            if (_matcherOrthographic == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Orthographic);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOrthographic = matcher;
            }

            return _matcherOrthographic;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherParentGrid;

    /// <summary>
    /// Matches entities with ParentGrid. ParentGridListener and ParentGridRemovedListener below
    /// each use their own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ParentGrid {
        get {
            if (_matcherParentGrid == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ParentGrid);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherParentGrid = matcher;
            }

            return _matcherParentGrid;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherParentGridListener;

    /// <summary>
    /// Built on the ParentGridListener index. It does not require ParentGrid itself.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ParentGridListener {
        get {
            if (_matcherParentGridListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ParentGridListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherParentGridListener = matcher;
            }

            return _matcherParentGridListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherParentGridRemovedListener;

    /// <summary>
    /// Separate from ParentGridListener; each index has its own cached matcher, so neither accepts
    /// entities that hold only the other.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ParentGridRemovedListener {
        get {
            if (_matcherParentGridRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ParentGridRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherParentGridRemovedListener = matcher;
            }

            return _matcherParentGridRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPiece;

    /// <summary>
    /// Single-index matcher for Piece. Combine it with PieceRotation or Position through AllOf when
    /// a query needs more than one component.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Piece {
        get {
            if (_matcherPiece == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Piece);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPiece = matcher;
            }

            return _matcherPiece;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPieceRotation;

    /// <summary>
    /// Matches entities that carry PieceRotation, with no requirement on Piece.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PieceRotation {
        get {
            if (_matcherPieceRotation == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PieceRotation);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPieceRotation = matcher;
            }

            return _matcherPieceRotation;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPieceTray;

    /// <summary>
    /// Cached matcher on the PieceTray index, created the first time the property is read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PieceTray {
        get {
            if (_matcherPieceTray == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PieceTray);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPieceTray = matcher;
            }

            return _matcherPieceTray;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPlaceBlocksCommand;

    /// <summary>
    /// Accepts entities that carry PlaceBlocksCommand. Its listener counterpart follows as an
    /// independent matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PlaceBlocksCommand {
        get {
            if (_matcherPlaceBlocksCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PlaceBlocksCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPlaceBlocksCommand = matcher;
            }

            return _matcherPlaceBlocksCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPlaceBlocksCommandListener;

    /// <summary>
    /// Matches the PlaceBlocksCommandListener index alone. An entity carrying only
    /// PlaceBlocksCommand is not accepted.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PlaceBlocksCommandListener {
        get {
            if (_matcherPlaceBlocksCommandListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PlaceBlocksCommandListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPlaceBlocksCommandListener = matcher;
            }

            return _matcherPlaceBlocksCommandListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPlacePieceCommand;

    /// <summary>
    /// Single-index matcher for PlacePieceCommand. It is distinct from ControlPlacePieceCommand,
    /// which uses another index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PlacePieceCommand {
        get {
            if (_matcherPlacePieceCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PlacePieceCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPlacePieceCommand = matcher;
            }

            return _matcherPlacePieceCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPlacePieceCommandListener;

    /// <summary>
    /// Built on PlacePieceCommandListener. Like the other listener matchers here, it requires only
    /// its own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PlacePieceCommandListener {
        get {
            if (_matcherPlacePieceCommandListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PlacePieceCommandListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPlacePieceCommandListener = matcher;
            }

            return _matcherPlacePieceCommandListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPosition;

    /// <summary>
    /// Matches entities that carry Position. PositionListener below is a separate index and is not
    /// required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Position {
        get {
            if (_matcherPosition == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Position);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPositionListener;

    /// <summary>
    /// Accepts entities with the PositionListener index, regardless of whether Position is present.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PositionListener {
        get {
            if (_matcherPositionListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PositionListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPositionListener = matcher;
            }

            return _matcherPositionListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPredefinedTray;

    /// <summary>
    /// Cached matcher for PredefinedTray. It is independent of PieceTray, which has its own index
    /// and matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PredefinedTray {
        get {
            if (_matcherPredefinedTray == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PredefinedTray);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPredefinedTray = matcher;
            }

            return _matcherPredefinedTray;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPrefab;

    /// <summary>
    /// Matches entities that carry Prefab. It is built lazily and returned from _matcherPrefab
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Prefab {
        get {
            if (_matcherPrefab == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Prefab);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPrefab = matcher;
            }

            return _matcherPrefab;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRemoveBlockCommand;

    /// <summary>
    /// Single-index matcher for RemoveBlockCommand. RemoveBlocksByColorCommand below is a different
    /// index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RemoveBlockCommand {
        get {
            if (_matcherRemoveBlockCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RemoveBlockCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRemoveBlockCommand = matcher;
            }

            return _matcherRemoveBlockCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRemoveBlocksByColorCommand;

    /// <summary>
    /// Matches on RemoveBlocksByColorCommand only. To accept entities carrying either removal
    /// command, use AnyOf(GameMatcher.RemoveBlockCommand, GameMatcher.RemoveBlocksByColorCommand).
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RemoveBlocksByColorCommand {
        get {
            if (_matcherRemoveBlocksByColorCommand == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RemoveBlocksByColorCommand);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRemoveBlocksByColorCommand = matcher;
            }

            return _matcherRemoveBlocksByColorCommand;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRemovedFromGrid;

    /// <summary>
    /// Accepts entities that carry RemovedFromGrid. Its listener matcher follows and uses a
    /// separate index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RemovedFromGrid {
        get {
            if (_matcherRemovedFromGrid == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RemovedFromGrid);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRemovedFromGrid = matcher;
            }

            return _matcherRemovedFromGrid;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRemovedFromGridListener;

    /// <summary>
    /// Built on the RemovedFromGridListener index. It does not require RemovedFromGrid to be
    /// present.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RemovedFromGridListener {
        get {
            if (_matcherRemovedFromGridListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RemovedFromGridListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRemovedFromGridListener = matcher;
            }

            return _matcherRemovedFromGridListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScale;

    /// <summary>
    /// Matches entities that carry Scale. Its instance is shared by every reader after the first
    /// call.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Scale {
        get {
            if (_matcherScale == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Scale);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScale = matcher;
            }

            return _matcherScale;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScaleListener;

    /// <summary>
    /// Requires the ScaleListener index only, independently of Scale.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ScaleListener {
        get {
            if (_matcherScaleListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ScaleListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScaleListener = matcher;
            }

            return _matcherScaleListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScorable;

    /// <summary>
    /// Selects entities that carry Scorable. Score below is a different index, so the two matchers
    /// are not interchangeable.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Scorable {
        get {
            if (_matcherScorable == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Scorable);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScorable = matcher;
            }

            return _matcherScorable;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScore;

    /// <summary>
    /// Matches entities with Score. Use AllOf(GameMatcher.Score, GameMatcher.GameScoreListener) to
    /// require both components.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Score {
        get {
            if (_matcherScore == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Score);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScore = matcher;
            }

            return _matcherScore;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSelected;

    /// <summary>
    /// Single-index matcher for Selected. The GameSelectedListener and GameSelectedRemovedListener
    /// matchers above use their own indices.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Selected {
        get {
            if (_matcherSelected == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Selected);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSelected = matcher;
            }

            return _matcherSelected;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTile;

    /// <summary>
    /// Accepts entities that carry Tile. It is cached after the first read like every other
    /// property in this class.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Tile {
        get {
            if (_matcherTile == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Tile);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTile = matcher;
            }

            return _matcherTile;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTutorialEnabled;

    /// <summary>
    /// Matches entities that carry TutorialEnabled. It is built from
    /// GameComponentsLookup.TutorialEnabled the first time it is read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TutorialEnabled {
        get {
            if (_matcherTutorialEnabled == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TutorialEnabled);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTutorialEnabled = matcher;
            }

            return _matcherTutorialEnabled;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherVideoTutorial;

    /// <summary>
    /// Selects on VideoTutorial. VideoTutorialListener below is a separate index and is not
    /// implied.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> VideoTutorial {
        get {
            if (_matcherVideoTutorial == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.VideoTutorial);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVideoTutorial = matcher;
            }

            return _matcherVideoTutorial;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherVideoTutorialListener;

    /// <summary>
    /// Built on the VideoTutorialListener index and cached in its own field. It is independent of
    /// VideoTutorial.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> VideoTutorialListener {
        get {
            if (_matcherVideoTutorialListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.VideoTutorialListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVideoTutorialListener = matcher;
            }

            return _matcherVideoTutorialListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherView;

    /// <summary>
    /// Matches entities that carry View. ViewParent and its two listener matchers below each use
    /// their own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> View {
        get {
            if (_matcherView == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.View);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherView = matcher;
            }

            return _matcherView;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherViewParent;

    /// <summary>
    /// Accepts entities with ViewParent, with no requirement on View itself.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ViewParent {
        get {
            if (_matcherViewParent == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ViewParent);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherViewParent = matcher;
            }

            return _matcherViewParent;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherViewParentListener;

    /// <summary>
    /// Matches the ViewParentListener index only. It is a separate instance from
    /// ViewParentRemovedListener.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ViewParentListener {
        get {
            if (_matcherViewParentListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ViewParentListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherViewParentListener = matcher;
            }

            return _matcherViewParentListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherViewParentRemovedListener;

    /// <summary>
    /// Built on ViewParentRemovedListener. An entity that carries only ViewParentListener does not
    /// match it, and the reverse also holds.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ViewParentRemovedListener {
        get {
            if (_matcherViewParentRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ViewParentRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherViewParentRemovedListener = matcher;
            }

            return _matcherViewParentRemovedListener;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherVisual;

    /// <summary>
    /// Single-index matcher for Visual. GameVisualListener above is a different index, so use AllOf
    /// with both matchers to require them together.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Visual {
        get {
            if (_matcherVisual == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Visual);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVisual = matcher;
            }

            return _matcherVisual;
        }
    }
}
