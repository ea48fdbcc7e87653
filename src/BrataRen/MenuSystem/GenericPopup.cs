/*
 * Displays a reusable popup whose title, texts, image, action and close-button flag all come from
 * the shared UI context's generic popup entity. These are read anew on each appearance, so callers
 * fill that entity before presenting the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BrataRen.Framework.Services;

namespace BrataRen.MenuSystem
{
    public class GenericPopup : Menu
    {
        [SerializeField]
        private TextMeshProUGUI title;
        [SerializeField]
        private TextMeshProUGUI text;  
        [SerializeField]
        private TextMeshProUGUI buttonText;
        [SerializeField]
        private Image image;
        [SerializeField]
        private Button button;
        [SerializeField]
        private Button closeButton;
        
        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UiEntity popup = Contexts.sharedInstance.ui.genericPopupEntity;
            title.text = popup.titleText.value;
            buttonText.text = popup.buttonText.value;
            text.text = popup.infoText.value;
            // The action button is shown only when an action was supplied; with a null action it
            // stays hidden and keeps its earlier listeners.
            button.gameObject.SetActive(popup.buttonAction.value != null);
            if (popup.buttonAction.value != null)
            {
                // Listeners are cleared first because the same popup is reused; otherwise an
                // action from an earlier showing would also fire.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(popup.buttonAction.value);
            }
            image.sprite = popup.infoImage.sprite;
            image.SetNativeSize();
            // With no sprite the image object is hidden.
            image.gameObject.SetActive(popup.infoImage.sprite != null);
            closeButton.gameObject.SetActive(popup.isCloseButton);
        }

        void Start()
        {
            closeButton.onClick.AddListener(OnCloseButtonClicked);
        }

        void OnDestroy()
        {
            closeButton.onClick.RemoveAllListeners();
            button.onClick.RemoveAllListeners();
        }

        void OnCloseButtonClicked()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent("close", GetType().Name);
            menuManager.Close<GenericPopup>();
        }
    }
}
