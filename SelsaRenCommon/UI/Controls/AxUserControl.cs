using System;
using System.Windows.Forms;

namespace SelsaRen.Common.UI.Controls
{
    public delegate void OptionsChangedEvent();

    /// <summary>Base of the product's option and connection panels: raises OptionsChanged when the user changes a value.</summary>
    public class AxUserControl : UserControl
    {
        /// <summary>While false, SetDirty raises nothing (set during loading).</summary>
        protected bool doNotify = true;

        public event OptionsChangedEvent OptionsChanged;

        protected virtual void SetDirty()
        {
            if (doNotify && OptionsChanged != null)
                OptionsChanged();
        }

        protected virtual void ApplyUILanguage()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
                ApplyUILanguage();
        }
    }

    /// <summary>A group box of the product's panels.</summary>
    public class AxGroupBox : Janus.Windows.EditControls.UIGroupBox
    {
    }
}
