/*
 * Loads the stored SettingsBool.AI_NoAutoPopup_상병추천 flag into the checkbox when constructed,
 * writes later checkbox changes back to it, and passes the two layout buttons' clicks on as events
 * for the host to handle.
 */
using System;
using System.Windows.Forms;

using pelnodexModCommon;

namespace galtaVia.Features.Controls;

public partial class SettingControl : UserControl
{
    /// <summary>
    /// Stays false while the constructor sets Checked, so the CheckedChanged handler does not write
    /// the loaded value back or show its message during setup.
    /// </summary>
    private bool _isLoaded = false;

    public event Action OnSaveLayoutClicked;

    public event Action OnClearLayoutClicked;

    public SettingControl()
    {
        InitializeComponent();

        this.chkNoAutoPopup상병추천.Checked = SettingsBool.AI_NoAutoPopup_상병추천;

        _isLoaded = true;
    }


    private void chkAutoPopup상병추천_CheckedChanged(object sender, EventArgs e)
    {
        if (!_isLoaded) return;

        SettingsBool.AI_NoAutoPopup_상병추천 = this.chkNoAutoPopup상병추천.Checked;

        // Only switching the option on shows the modCommon.Msg hint; switching it off just saves.
        if (chkNoAutoPopup상병추천.Checked == true)
        {
            modCommon.Msg("해당 설정은 처방내역에서 우클릭하여 `AI 상병 추천`버튼을 이용해 다시 설정할 수 있습니다.");
        }
    }

    private void btnSaveLayout_Click(object sender, EventArgs e)
    {
        // With no subscribers the click does nothing.
        OnSaveLayoutClicked?.Invoke();
    }

    private void btnClearLayout_Click(object sender, EventArgs e)
    {
        OnClearLayoutClicked?.Invoke();
    }
}
