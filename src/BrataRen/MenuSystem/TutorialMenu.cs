/*
 * Pages through an array of tutorial sprites with previous and next buttons, restarting at the
 * first page each time the menu appears. The close button closes the menu, and next also closes it
 * if stepped past the last sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem {
public class TutorialMenu : Menu {
    [SerializeField]
    private Button previous;
    [SerializeField]
    private Button next;
    [SerializeField]
    private Button close;
    [SerializeField]
    private Image tutorialImage;
    [SerializeField]
    private Sprite[] tutorials;
    /// <summary>
    /// Index into tutorials; OnClickNextButton can push it to tutorials.Length, at which point the
    /// menu closes instead of showing a page.
    /// </summary>
    private int tutorialStep;

    void Start() {
        next.onClick.AddListener(OnClickNextButton);
        previous.onClick.AddListener(OnClickPreviousButton);
        close.onClick.AddListener(OnClickCloseButton);
    }

    void OnDestroy() {
        next.onClick.RemoveAllListeners();
        close.onClick.RemoveAllListeners();
    }

    void OnClickPreviousButton() {
        if (tutorialStep > 0) {
            tutorialStep--;
        }
        EnableTutorial(tutorialStep);
    }

    void OnClickNextButton() {
        tutorialStep++;
        if (tutorialStep < tutorials.Length) {
            EnableTutorial(tutorialStep);
        } else {
            menuManager.Close<TutorialMenu>();
        }
    }

    private void OnClickCloseButton() {
        menuManager.Close<TutorialMenu>();
    }

    protected override void OnBeforeAppear() {
        base.OnBeforeAppear();
        tutorialStep = 0;
        EnableTutorial(tutorialStep);
    }

    void EnableTutorial(int step) {
        if (tutorials.Length == 0) {
            return;
        }
        if (step >= tutorials.Length) {
            return;
        }
        // Previous is hidden on the first page and next on the last; with three sprites, step 0
        // shows only next, step 1 shows both and step 2 shows only previous.
        previous.gameObject.SetActive(step != 0);
        next.gameObject.SetActive(step != tutorials.Length - 1);
        tutorialImage.sprite = tutorials[step];
    }

}
}
