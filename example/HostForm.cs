// Plays the host's part: the clinic program's 처방등록 screen, which loads galtaVia and asks it for
// diseases for the drug codes of a prescription.
using galtaVia.Contracts;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace example
{
    public class HostForm : Form
    {
        readonly TextBox txtCodes = new TextBox { Location = new Point(12, 12), Width = 300, Text = "644900310,641900140" };
        readonly CheckBox chkHanbang = new CheckBox { Location = new Point(320, 10), Text = "한방" };
        readonly Button btnRecommand = new Button { Location = new Point(12, 40), Width = 140, Text = "AI 상병 추천" };
        readonly Button btnHide = new Button { Location = new Point(160, 40), Width = 80, Text = "숨기기" };
        readonly Label lblResult = new Label { Location = new Point(250, 45), AutoSize = true };
        readonly ListBox lstSent = new ListBox { Location = new Point(12, 75), Size = new Size(410, 160) };
        readonly DiseaseRecommander recommander;

        public HostForm()
        {
            Text = "처방등록";
            ClientSize = new Size(434, 247);
            Controls.AddRange(new Control[] { txtCodes, chkHanbang, btnRecommand, btnHide, lblResult, lstSent });

            // Passed as functions rather than values, so the recommender can see the screen name
            // and the 한방 box as they are when it asks; the tests show that with 한방 checked
            // Recommand returns NotUse.
            recommander = new DiseaseRecommander(() => "처방등록", () => chkHanbang.Checked);
            btnRecommand.Click += async (s, e) =>
            {
                // Each code is trimmed and blanks are dropped, so "644900310, ,641900140" gives
                // two codes and an empty box gives none, which the tests show ends in NoResult.
                var codes = txtCodes.Text.Split(',').Select(x => x.Trim()).Where(x => x != "").ToList();
                // The label shows the RecommandResult's name; the callback gets the items chosen
                // with Send and lists each as code and name.
                lblResult.Text = (await recommander.Recommand(codes, items =>
                    lstSent.Items.AddRange(items.Select(x => $"{x.Code} {x.Name}").ToArray()))).ToString();
            };
            btnHide.Click += (s, e) => recommander.HideForm();
            // The tests show that disposing the recommender disposes its popup as well, so doing
            // it on FormClosed keeps the popup from outliving the host.
            FormClosed += (s, e) => recommander.Dispose();
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new HostForm());
        }
    }
}
