using galtaVia.Features.Controls;

using System.Drawing;
using System.Windows.Forms;

namespace galtaVia.Features.PredictDisease;

partial class PredictDiseaseView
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

    #region Windows Form 디자이너에서 생성한 코드

    /// <summary>
    /// 디자이너 지원에 필요한 메서드입니다.
    /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
    /// </summary>
    private void InitializeComponent()
    {
            flpRows = new FlowLayoutPanel();
            pnlBottom = new Panel();
            settingControl = new SettingControl();
            btnSend = new Button();
            btnClose = new Button();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // flpRows
            // 
            flpRows.AutoScroll = true;
            flpRows.Dock = DockStyle.Fill;
            flpRows.FlowDirection = FlowDirection.TopDown;
            flpRows.Name = "flpRows";
            flpRows.TabIndex = 0;
            flpRows.WrapContents = false;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(settingControl);
            pnlBottom.Controls.Add(btnSend);
            pnlBottom.Controls.Add(btnClose);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(514, 56);
            pnlBottom.TabIndex = 1;
            // 
            // settingControl
            // 
            settingControl.Location = new Point(0, 0);
            settingControl.Name = "settingControl";
            settingControl.Size = new Size(245, 56);
            settingControl.TabIndex = 0;
            // 
            // btnSend
            // 
            btnSend.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSend.Location = new Point(356, 3);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 23);
            btnSend.TabIndex = 1;
            btnSend.Text = "보내기";
            btnSend.Click += btnSend_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.Location = new Point(436, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "닫기";
            btnClose.Click += btnClose_Click;
            // 
            // PredictDiseaseView
            // 
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(514, 181);
            ControlBox = false;
            Controls.Add(flpRows);
            Controls.Add(pnlBottom);
            Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "PredictDiseaseView";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "AI 상병 추천";
            TopMost = true;
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);

    }

    #endregion

    private FlowLayoutPanel flpRows;
    private Panel pnlBottom;
    private SettingControl settingControl;
    private Button btnSend;
    private Button btnClose;
}
