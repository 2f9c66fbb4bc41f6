// Stand-in for the DevExpress editors that SettingControl uses: thin Windows Forms subclasses
// with only the members its designer file sets.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        internal void ApplyTo(Control control)
        {
            if (Options.UseFont && Font != null)
            {
                control.Font = Font;
            }
        }
    }

    public class CheckEditProperties : ISupportInitialize
    {
        readonly CheckEdit _owner;

        internal CheckEditProperties(CheckEdit owner)
        {
            _owner = owner;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool AutoWidth { get; set; }

        public string Caption { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>
        /// In this stub, Caption, AutoWidth and the font take effect only in EndInit; in
        /// DevExpress, setting Properties.Caption updates the editor at once.
        /// </summary>
        public void EndInit()
        {
            _owner.Text = Caption;
            _owner.AutoSize = AutoWidth;
            Appearance.ApplyTo(_owner);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new CheckEditProperties(this);
        }

        public CheckEditProperties Properties { get; }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnCreateControl()
        {
            Appearance.ApplyTo(this);
            base.OnCreateControl();
        }
    }
}
