// stand-in for the Unity engine's UI: Graphic, Image and Text keep their colour, sprite and text.
namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    public abstract class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;

        public virtual void SetLayoutDirty()
        {
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }

        public virtual void SetNativeSize()
        {
        }
    }

    public class Text : Graphic
    {
        string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value) return;
                m_Text = value;
                SetLayoutDirty();
            }
        }
    }
}
