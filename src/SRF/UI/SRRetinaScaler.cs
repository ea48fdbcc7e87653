/*
 * In Start, when the screen reports more DPI than ThresholdDpi, switches the CanvasScaler on the
 * same object to constant pixel size and multiplies its scale factor by RetinaScale. It can also
 * turn off pixel-perfect on the Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SRF.UI
{
    [RequireComponent(typeof(CanvasScaler))]
    [AddComponentMenu("SRF/UI/Retina Scaler")]
    public class SRRetinaScaler : SRMonoBehaviour
    {
        [SerializeField] bool _disablePixelPerfect;
        [SerializeField] float _retinaScale = 2;
        [SerializeField] int _thresholdDpi = 250;

        public int ThresholdDpi
        {
            get { return _thresholdDpi; }
        }

        public float RetinaScale
        {
            get { return _retinaScale; }
        }

        void Start()
        {
            float screenDpi = Screen.dpi;

            if (screenDpi <= 0)
            {
                return; // not enough information - don't do any changes
            }

            // With the default values, a 326 dpi screen is above 250, so a scaleFactor of 1
            // becomes 2; a screen of exactly 250 dpi is left unchanged.
            if (screenDpi > ThresholdDpi)
            {
                CanvasScaler scaler = GetComponent<CanvasScaler>();
                scaler.uiScaleMode = CanvasScaler.ScaleMode.ConstantPixelSize;
                // This multiplies the current factor instead of setting it, so any scaling already
                // applied to the scaler is compounded.
                scaler.scaleFactor *= RetinaScale;

                if (_disablePixelPerfect)
                {
                    GetComponent<Canvas>().pixelPerfect = false;
                }
            }
        }
    }
}
