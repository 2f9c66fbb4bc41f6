/*
 * Shows predicted diseases in a topmost popup and turns the user's choices into events.
 * SetPredictDatas rebuilds the panel from the results and keeps each row's UpDownData in _rows by
 * drug code; the row's check box and vote buttons write straight into those objects. Send raises
 * OnSend with the whole dictionary and then hides, while Close and the end of the animation's
 * countdown only hide. Every hide goes through HideForm, which raises OnHide once per Show, and
 * the countdown pauses while the cursor is over the popup.
 */
using galtaVia.Features.Controls;
using galtaVia.Shared.Utils;
using pelnodexModCommon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static galtaVia.Constants.SettingConst;

namespace galtaVia.Features.PredictDisease;

/// <summary>
/// The popup: a header per drug and a row per predicted disease, each row checked to be sent and
/// voted up or down.
/// </summary>
public partial class PredictDiseaseView : Form, IPredictDiseaseView
{
    const int RowWidth = 480;

    /// <summary>
    /// Started by Show; when its close countdown ends, the popup hides as not sent.
    /// </summary>
    private readonly OpacityAnimation _animation;

    /// <summary>
    /// Rows by drug code.
    /// </summary>
    private Dictionary<string, List<UpDownData>> _rows = new();

    /// <summary>
    /// Starts true, so HideForm before the first Show does nothing and raises no OnHide.
    /// </summary>
    private bool _isHidden = true;

    /// <summary>
    /// Handlers get every row of every drug, checked or not; Selected tells which rows were
    /// checked.
    /// </summary>
    public event Action<Dictionary<string, List<UpDownData>>> OnSend;

    public event Action<bool, Dictionary<string, List<UpDownData>>> OnHide;

    public bool IsSingle { get; set; }

    public PredictDiseaseView()
    {
        InitializeComponent();

        _animation = new OpacityAnimation(this);
        _animation.OnCloseTimerEnded += (s, e) => HideForm(false);
        Disposed += (s, e) => _animation.Dispose();

        settingControl.OnSaveLayoutClicked += () => modCommon.SaveLayout(this, PredictViewKey(IsSingle));
        settingControl.OnClearLayoutClicked += () => SettingsBase<IEnumerable<string>>.SetValue(PredictViewKey(IsSingle), null);

        // Registering on the form itself covers every control it holds now and, through
        // ControlAdded, every row added later.
        TrackMouse(this);
    }

    /// <summary>
    /// The popup never takes the focus from the host window.
    /// </summary>
    protected override bool ShowWithoutActivation => true;

    public void Show(int itemCount)
    {
        _isHidden = false;
        _animation.Start(itemCount);
        Show();
    }

    public async Task SetPredictDatas(List<SkDataResult> skResults, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // A new dictionary rather than a cleared one, so a dictionary already passed to OnSend or
        // OnHide keeps its rows.
        _rows = new Dictionary<string, List<UpDownData>>();
        // Copied first because disposing a control removes it from its parent's Controls, which
        // would change the collection during the loop.
        foreach (Control control in flpRows.Controls.Cast<Control>().ToList())
        {
            control.Dispose();
        }

        var headerFont = new Font(Font, FontStyle.Bold);
        foreach (var skResult in skResults)
        {
            // The header lies on a TransparentPanel so it never takes the mouse from the popup.
            var header = new TransparentPanel { Name = skResult.YCode, Text = skResult.YCode, Size = new Size(RowWidth, 24) };
            header.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, header.Text, headerFont, new Point(3, 5), ForeColor);
            flpRows.Controls.Add(header);

            // Probability is a percentage shown with no decimals, so 49.6 gives "50%".
            var rows = skResult.SkDatas.Select(x => new UpDownData
            {
                Text = x.Disease,
                Description = x.DiseaseName,
                Hint = $"{x.Probability:0}%",
            }).ToList();
            _rows[skResult.YCode] = rows;
            flpRows.Controls.AddRange(rows.Select(CreateRow).ToArray());

            // The header starts out as the code; each text the helper passes replaces it and
            // repaints, so the drug name takes the code's place.
            await TextUtil.StreamAppendAsync(skResult.YName, text =>
            {
                header.Text = text;
                header.Invalidate();
            }, token);
            // Checked after each drug, so a cancelled call stops before the next group and leaves
            // the groups already added.
            token.ThrowIfCancellationRequested();
        }
    }

    private Control CreateRow(UpDownData data)
    {
        // The Tag is what tells rows from headers; the tests also rely on the child order check,
        // hint, up, down.
        var row = new Panel { Size = new Size(RowWidth, 26), Tag = data };
        var check = new CheckBox { Text = $"{data.Text} {data.Description}", Location = new Point(3, 3), Size = new Size(330, 20) };
        var hint = new Label { Text = data.Hint, Location = new Point(340, 6), AutoSize = true };
        var up = new Button { Text = "▲", Location = new Point(400, 1), Size = new Size(30, 24) };
        var down = new Button { Text = "▼", Location = new Point(434, 1), Size = new Size(30, 24) };

        // Pressing the vote already set takes it back.
        void Vote(UpDownState state)
        {
            // Up pressed while Up gives None, and pressed while Down gives Up; both colours are
            // then set again from the new state.
            data.UpDownState = data.UpDownState == state ? UpDownState.None : state;
            up.BackColor = data.UpDownState == UpDownState.Up ? Color.LightSkyBlue : SystemColors.Control;
            down.BackColor = data.UpDownState == UpDownState.Down ? Color.LightPink : SystemColors.Control;
        }

        check.CheckedChanged += (s, e) => data.Selected = check.Checked;
        up.Click += (s, e) => Vote(UpDownState.Up);
        down.Click += (s, e) => Vote(UpDownState.Down);
        row.Controls.AddRange(new Control[] { check, hint, up, down });
        return row;
    }

    /// <summary>
    /// The countdown pauses while the mouse is over the popup, on any of its controls.
    /// </summary>
    private void TrackMouse(Control control)
    {
        control.MouseEnter += MouseOverChanged;
        control.MouseLeave += MouseOverChanged;
        control.ControlAdded += (s, e) => TrackMouse(e.Control);
        foreach (Control child in control.Controls)
        {
            TrackMouse(child);
        }
    }

    private void MouseOverChanged(object sender, EventArgs e)
    {
        // Bounds and Cursor.Position are both in screen coordinates; testing the whole form, not
        // the sender, keeps the pause when the cursor moves from a child onto the form.
        if (Bounds.Contains(Cursor.Position))
        {
            _animation.Pause();
        }
        else
        {
            _animation.Resume();
        }
    }

    /// <summary>
    /// Hides the popup and raises OnHide once for each showing.
    /// </summary>
    public void HideForm(bool isSended)
    {
        if (_isHidden)
        {
            return;
        }

        // Set before Hide and the event, so a handler that calls HideForm again returns at once.
        _isHidden = true;
        Hide();
        OnHide?.Invoke(isSended, _rows);
    }

    private void btnSend_Click(object sender, EventArgs e)
    {
        // Send handlers run before the hide, and OnHide then gets the same dictionary with
        // isSended true.
        OnSend?.Invoke(_rows);
        HideForm(true);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        HideForm(false);
    }
}
