/*
 * Copies tutorial layout data between serializable data objects and Unity UI objects, in both
 * directions. The SetObject methods apply stored image, RectTransform and TextMeshPro settings to
 * a GameObject. The SetData methods read a GameObject's current state back into the data objects.
 * Each access fetches the component again with GetComponent, so the object must already carry the
 * Image or RectTransform the method uses.
 */
using BrataRen.Framework.Logger;
using BrataRen.Framework.Services.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class TutorialUtil
{
    private static LogWriter logger = GGLogger.GetLogWriter(typeof(TutorialUtil), false);

    /// <summary>
    /// Applies sprite, color and Z rotation only when the path is set and a Sprite loads from
    /// Resources at that path. Otherwise it only logs and leaves the object unchanged.
    /// </summary>
    public static void SetObjectImageValues(GameObject i_obj, ImageData i_imageData)
    {
        if(!string.IsNullOrEmpty(i_imageData.imageDataPath))
        {
            Sprite sprite = Resources.Load(i_imageData.imageDataPath, typeof(Sprite)) as Sprite;
            
            if(sprite != null)
            {
                logger.Debug("Resource Loaded : " + i_imageData.imageDataPath);
                i_obj.GetComponent<Image>().sprite = sprite;
                i_obj.GetComponent<Image>().color = i_imageData.color;
                i_obj.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, i_imageData.rotationZ);
            }
            else
            {
                logger.Debug("<color=red>ERROR: </color> The requested image no longer exists: " + i_imageData.imageDataPath);
            }
        }
        else
        {
            logger.Debug("<color=red>ERROR: </color> The requested image no longer exists: " + i_imageData.imageDataPath);
        }
    }

    /// <summary>
    /// Stores the sprite's asset name as the path, which SetObjectImageValues can load again only
    /// if that bare name is a valid Resources path. Color is captured only with a named sprite, and
    /// a missing sprite clears the path. Rotation is always read; localEulerAngles.z lies in 0 to
    /// 360, so a rotation set as -30 comes back as 330.
    /// </summary>
    public static void SetDataImageValues(ImageData i_image, GameObject i_obj)
    {
        if(i_obj.GetComponent<Image>().sprite != null && !string.IsNullOrEmpty(i_obj.GetComponent<Image>().sprite.name))
        {
            i_image.imageDataPath = i_obj.GetComponent<Image>().sprite.name;
            i_image.color = i_obj.GetComponent<Image>().color;
        }
        else if(i_obj.GetComponent<Image>().sprite == null)
        {
            i_image.imageDataPath = string.Empty;
        }
        i_image.rotationZ = i_obj.GetComponent<RectTransform>().localEulerAngles.z;
    }
    
    /// <summary>
    /// anchoredPosition is set last, after anchors, pivot and size, so the stored position is the
    /// one that remains.
    /// </summary>
    public static void SetObjectTransformValues(GameObject i_obj, TransfomData i_transform)
    {
        i_obj.GetComponent<RectTransform>().anchorMax = new Vector2(i_transform.anchorMaxX, i_transform.anchorMaxY);
        i_obj.GetComponent<RectTransform>().anchorMin = new Vector2(i_transform.anchorMinX, i_transform.anchorMinY);
        i_obj.GetComponent<RectTransform>().pivot = new Vector2(i_transform.pivotX, i_transform.pivotY);
        i_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(i_transform.sizeX, i_transform.sizeY);
        i_obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(i_transform.positionX, i_transform.positionY);
    }

    /// <summary>
    /// Reads the same ten values that SetObjectTransformValues writes, so the two round-trip.
    /// </summary>
    public static void SetDataTransformValues(TransfomData i_transform, GameObject i_obj)
    {
        i_transform.positionX = i_obj.GetComponent<RectTransform>().anchoredPosition.x;
        i_transform.positionY = i_obj.GetComponent<RectTransform>().anchoredPosition.y;
        i_transform.anchorMaxX = i_obj.GetComponent<RectTransform>().anchorMax.x;
        i_transform.anchorMaxY = i_obj.GetComponent<RectTransform>().anchorMax.y;
        i_transform.anchorMinX = i_obj.GetComponent<RectTransform>().anchorMin.x;
        i_transform.anchorMinY = i_obj.GetComponent<RectTransform>().anchorMin.y;
        i_transform.pivotX = i_obj.GetComponent<RectTransform>().pivot.x;
        i_transform.pivotY = i_obj.GetComponent<RectTransform>().pivot.y;
        i_transform.sizeX = i_obj.GetComponent<RectTransform>().sizeDelta.x;
        i_transform.sizeY = i_obj.GetComponent<RectTransform>().sizeDelta.y;
    }

    /// <summary>
    /// Adds a new TextMeshProUGUI before configuring it, so it expects an object without one; the
    /// following lines configure whatever GetComponent returns. When the shared TutorialPanel has
    /// no font, the component's own font and material are left as they are.
    /// </summary>
    public static void SetObjectTextMeshProValues(GameObject i_obj, TextData i_textData)
    {
        i_obj.AddComponent<TextMeshProUGUI>();
        i_obj.GetComponent<TextMeshProUGUI>().enableWordWrapping = true;
        i_obj.GetComponent<TextMeshProUGUI>().enableKerning = true;
        i_obj.GetComponent<TextMeshProUGUI>().text = i_textData.textString;
        i_obj.GetComponent<TextMeshProUGUI>().fontSize = i_textData.fontSize;
        i_obj.GetComponent<TextMeshProUGUI>().alignment = i_textData.alignment;
        
        if(TutorialPanel.Instance.font != null)
        {
            i_obj.GetComponent<TextMeshProUGUI>().font = TutorialPanel.Instance.font;
            i_obj.GetComponent<TextMeshProUGUI>().fontMaterial = TutorialPanel.Instance.fontMaterial;
        }
    }
}
