using DevExpress.XtraEditors;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace galtaVia.Features.Controls;

partial class SettingControl
{
    /// <summary> 
    /// 필수 디자이너 변수입니다.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 사용 중인 모든 리소스를 정리합니다.
    /// </summary>
    /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region 구성 요소 디자이너에서 생성한 코드

    /// <summary> 
    /// 디자이너 지원에 필요한 메서드입니다.
    /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
    /// </summary>
    private void InitializeComponent()
    {
            chkNoAutoPopup상병추천 = new CheckEdit();
            btnSaveLayout = new DevExpress.XtraEditors.SimpleButton();
            btnClearLayout = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)chkNoAutoPopup상병추천.Properties).BeginInit();
            SuspendLayout();
            // 
            // chkNoAutoPopup상병추천
            // 
            chkNoAutoPopup상병추천.Location = new Point(3, 32);
            chkNoAutoPopup상병추천.Name = "chkNoAutoPopup상병추천";
            chkNoAutoPopup상병추천.Properties.Appearance.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            chkNoAutoPopup상병추천.Properties.Appearance.Options.UseFont = true;
            chkNoAutoPopup상병추천.Properties.AutoWidth = true;
            chkNoAutoPopup상병추천.Properties.Caption = "자동팝업기능 사용안함";
            chkNoAutoPopup상병추천.Size = new Size(147, 20);
            chkNoAutoPopup상병추천.TabIndex = 8;
            chkNoAutoPopup상병추천.CheckedChanged += chkAutoPopup상병추천_CheckedChanged;
            // 
            // btnSaveLayout
            // 
            btnSaveLayout.Appearance.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            btnSaveLayout.Appearance.Options.UseFont = true;
            btnSaveLayout.Location = new Point(3, 3);
            btnSaveLayout.Name = "btnSaveLayout";
            btnSaveLayout.Size = new Size(75, 23);
            btnSaveLayout.TabIndex = 9;
            btnSaveLayout.Text = "화면저장";
            btnSaveLayout.Click += btnSaveLayout_Click;
            // 
            // btnClearLayout
            // 
            btnClearLayout.Appearance.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            btnClearLayout.Appearance.Options.UseFont = true;
            btnClearLayout.Location = new Point(84, 3);
            btnClearLayout.Name = "btnClearLayout";
            btnClearLayout.Size = new Size(75, 23);
            btnClearLayout.TabIndex = 10;
            btnClearLayout.Text = "화면초기화";
            btnClearLayout.Click += btnClearLayout_Click;
            // 
            // SettingControl
            // 
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnClearLayout);
            Controls.Add(btnSaveLayout);
            Controls.Add(chkNoAutoPopup상병추천);
            Name = "SettingControl";
            Size = new Size(245, 120);
            ((System.ComponentModel.ISupportInitialize)chkNoAutoPopup상병추천.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

    }

    #endregion

    private CheckEdit chkNoAutoPopup상병추천;
    private DevExpress.XtraEditors.SimpleButton btnSaveLayout;
    private DevExpress.XtraEditors.SimpleButton btnClearLayout;
}
