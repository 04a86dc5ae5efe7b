// Stand-in for the commercial Bunifu UI controls, which no package registry serves.
// Each control is the plain Windows Forms control it stands for, with only the members
// that Gem_box uses.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bunifu.Framework.UI
{
    public class BunifuDatepicker : DateTimePicker
    {
        public event EventHandler onValueChanged;

        public string FormatCustom
        {
            get { return CustomFormat; }
            set { Format = DateTimePickerFormat.Custom; CustomFormat = value; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            onValueChanged?.Invoke(this, eventargs);
        }
    }

    public class BunifuCheckbox : CheckBox
    {
        public event EventHandler OnChange;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            OnChange?.Invoke(this, e);
        }
    }

    public class BunifuImageButton : Button { }

    public class BunifuSeparator : Label { }
}

namespace Bunifu.UI.WinForms
{
    public class BunifuTextBox : TextBox { }

    public class BunifuLabel : Label { }

    public class BunifuProgressBar : ProgressBar { }
}

namespace Bunifu.UI.WinForms.BunifuButton
{
    public class BunifuButton : Button { }
}

namespace BunifuAnimatorNS
{
    public class BunifuTransition : Component
    {
        public void ShowSync(Control control, bool parallel)
        {
            control.Visible = true;
        }
    }
}
