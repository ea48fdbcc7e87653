/*
 * A Text component that raises LayoutDirty with itself after the base class marks its layout
 * dirty, so listeners can react to layout changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SRF.UI
{
    [AddComponentMenu("SRF/UI/SRText")]
    public class SRText : Text
    {
        public event Action<SRText> LayoutDirty;

        public override void SetLayoutDirty()
        {
            base.SetLayoutDirty();

            if (LayoutDirty != null)
            {
                LayoutDirty(this);
            }
        }
    }
}
