/*
 * Config-context component flagging interstitial ads and their minimum interval.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config]
public class AdsConfigComponent : IComponent {

    public bool isInterstitialEnabled;
    public float minInterstitialInterval;
}
