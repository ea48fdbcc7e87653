/// <summary>
/// Gives one AllOf matcher per config component, built on first read and cached in a static field
/// so later reads return the same instance. componentNames is copied onto each matcher so its text
/// output shows component names instead of bare indices.
/// </summary>
public sealed class ConfigMatcher {

    static Entitas.IMatcher<ConfigEntity> _matcherConfig;

    public static Entitas.IMatcher<ConfigEntity> Config {
        get {
            if (_matcherConfig == null) {
                var matcher = (Entitas.Matcher<ConfigEntity>)Entitas.Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.Config);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherConfig = matcher;
            }
            return _matcherConfig;
        }
    }

    static Entitas.IMatcher<ConfigEntity> _matcherScoreConfig;

    public static Entitas.IMatcher<ConfigEntity> ScoreConfig {
        get {
            if (_matcherScoreConfig == null) {
                var matcher = (Entitas.Matcher<ConfigEntity>)Entitas.Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.ScoreConfig);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherScoreConfig = matcher;
            }
            return _matcherScoreConfig;
        }
    }
}
