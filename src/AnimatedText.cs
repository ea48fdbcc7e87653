/*
 * Counts a UI Text's integer from its current value to a new one with an eased tween. The shared
 * targetValue lets only the tween heading toward the latest target write the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimatedText : MonoBehaviour
{
    [SerializeField]
    private float animDuration = 0.5f;

    private Text animatedText;
    private int targetValue;

    void Start()
    {
        animatedText = gameObject.GetComponent<Text>();
    }

    public void SetInt(int value)
    {
        targetValue = value;
        LeanTween.value(gameObject, int.Parse(animatedText.text), value, animDuration).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float val) =>
        {
            // Example: the text is 10 and SetInt(20) runs. At 15, SetInt(5) sets targetValue to 5,
            // so both checks fail for the first tween and only the second tween writes.
            if (value >= int.Parse(animatedText.text) && targetValue > int.Parse(animatedText.text))
            {
                animatedText.text = ((int)val).ToString();
            }
            else if (value <= int.Parse(animatedText.text) && targetValue < int.Parse(animatedText.text))
            {
                animatedText.text = ((int)val).ToString();
            }
        });
    }
}
