/*
 * Scrolling credits screen: the text is loaded once from a Resources text asset and reset below
 * view on each appearance. After a short delay it is revealed and moved upward. Leaving by the
 * back button or the background cancels both the delayed call and the move.
 */
using UnityEngine;
using BrataRen.MenuSystem;
using UnityEngine.UI;

public class CreditsMenu : Menu
{
    public Button backButton;
    public Button background;
    public Text credits;
    private LTDescr tween;

    public CreditsMenu()
    {
    }

    void Awake()
    {
        credits.text = Resources.Load<TextAsset>("Data/credits").text;
    }

    void Start()
    {
        backButton.onClick.AddListener(OnBackButtonClicked);
        background.onClick.AddListener(OnBackButtonClicked);
    }

    void OnDestroy()
    {
        backButton.onClick.RemoveAllListeners();
        background.onClick.RemoveAllListeners();
    }

    protected override void OnBeforeAppear()
    {
        base.OnBeforeAppear();
        // Resets y to -28 while keeping x, so each showing restarts the scroll from the same
        // point.
        credits.gameObject.transform.position = new Vector3(credits.gameObject.transform.position.x, -28, 0);
        credits.gameObject.SetActive(false);
    }

    protected override void OnAfterAppear()
    {
        base.OnAfterAppear();
        tween = LeanTween.delayedCall(0.01f, LoadCredits);
    }

    protected override void OnBeforeDisappear()
    {
        base.OnBeforeDisappear();
        // Cancelling by tween id stops a pending delayed call; cancelling by object stops a move
        // already running.
        LeanTween.cancel(tween.id);
        LeanTween.cancel(credits.gameObject);
    }

    void LoadCredits()
    {
        credits.gameObject.SetActive(true);
        // Moves the text from y -28 to 60 over 20 seconds.
        LeanTween.moveY(credits.gameObject, 60f, 20f);
    }

    private void OnBackButtonClicked()
    {
        LeanTween.cancel(tween.id);
        LeanTween.cancel(credits.gameObject);
        GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
        menuManager.Close<CreditsMenu>();
    }
}
