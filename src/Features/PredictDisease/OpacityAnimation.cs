/*
 * Fades a form in, then counts down to an auto-close signal. Start sizes and places the form from
 * a saved layout or at the bottom-right of the cursor's screen, moves it onto the primary screen
 * if under 30% is visible, and starts a 10 ms fade timer. When opacity reaches 1.0, the fade
 * stops, the close timer starts and AnimationCompleted fires. An unpaused close tick raises
 * OnCloseTimerEnded. Pause and Resume stop and restart that countdown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using pelnodexModCommon;
using static galtaVia.Constants.SettingConst;

namespace galtaVia.Features.PredictDisease;

public class OpacityAnimation
{
    private readonly Form _form;
    private readonly Timer _animationTimer;
    private readonly int _autoCloseDelay;
    private int _screenRight;
    private Timer _closeTimer;

    private bool _isPaused = false;

    public event EventHandler AnimationCompleted;
    public event EventHandler OnCloseTimerEnded;

    public OpacityAnimation(Form form, int autoCloseDelay = 7000)
    {
        _form = form ?? throw new ArgumentNullException(nameof(form));
        _autoCloseDelay = autoCloseDelay;
        _animationTimer = new Timer();
        _animationTimer.Interval = 10;
        _animationTimer.Tick += AnimationTimer_Tick;

        _closeTimer = new Timer();
        _closeTimer.Interval = _autoCloseDelay;
        _closeTimer.Tick += CloseTimer_Tick;
    }

    private void AnimationTimer_Tick(object sender, EventArgs e)
    {
        // The exact 1.0 test works because the Opacity setter caps values above 1.0. A fade from
        // 0.1 in 0.05 steps ends after about 18 ticks, and a start at 1 completes on the first
        // tick.
        if (_form.Opacity == 1.0)
        {
            _animationTimer.Stop();
            _closeTimer.Start();
            AnimationCompleted?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            _form.Opacity += 0.05;
        }
    }

    private void CloseTimer_Tick(object sender, EventArgs e)
    {
        if (_isPaused)
        {
            return;
        }
        // Stopping first makes the event fire once per countdown.
        _closeTimer.Stop();
        OnCloseTimerEnded?.Invoke(this, EventArgs.Empty);
    }

    public void Start(int itemCount)
    {
        // One item gets a 220-pixel-high form faded in from 0.1. More items get a form as tall as
        // the working area, shown at full opacity. Each case uses its own layout key.
        bool isSingle = itemCount == 1;

        _isPaused = false;
        _closeTimer.Stop();
        var screenRectangle = Screen.FromPoint(Cursor.Position).WorkingArea;
        _screenRight = screenRectangle.Right;

        if (isSingle) _form.Height = 220;
        else _form.Height = screenRectangle.Height;

        _form.Opacity = isSingle == true ? 0.1 : 1; // 초기 투명도 설정

        var savedLayout = SettingsBase<IEnumerable<string>>.GetValue(PredictViewKey(isSingle));

        // A non-empty saved layout for the key is applied through modCommon.LoadLayout. Otherwise
        // the form is made 530 wide and placed flush with the working area's bottom-right corner.
        if (savedLayout is not null && savedLayout.Any() == true)
        {
            modCommon.LoadLayout(_form, PredictViewKey(isSingle));
        }
        else
        {
            _form.Width = 530;
            _form.Left = _screenRight - _form.Width;
            _form.Top = screenRectangle.Bottom - _form.Height;
        }

        AdjustFormBoundsIfMostlyOffscreen(_form);

        _animationTimer.Start(); // 애니메이션 시작
    }

    /// <summary>
    /// Sums the form's overlap with each screen's working area. For example, a 530x220 form covers
    /// 116,600 px²; with 30,000 px² on screen it is about 25.7% visible, below 0.3, so it is moved.
    /// </summary>
    private void AdjustFormBoundsIfMostlyOffscreen(Form formToAdjust)
    {
        Rectangle formBounds = formToAdjust.Bounds;
        if (formBounds.Width <= 0 || formBounds.Height <= 0) return;
        long totalArea = (long)formBounds.Width * formBounds.Height;
        var workingAreas = Screen.AllScreens.Select(s => s.WorkingArea);

        long visibleArea = 0;
        foreach (Rectangle screenArea in workingAreas)
        {
            Rectangle intersection = Rectangle.Intersect(formBounds, screenArea);
            if (!intersection.IsEmpty && intersection.Width > 0 && intersection.Height > 0)
            {
                visibleArea += (long)intersection.Width * intersection.Height;
            }
        }

        bool mostlyOffscreen = (totalArea > 0) && ((double)visibleArea / totalArea < 0.3);

        if (mostlyOffscreen)
        {
            Rectangle primaryScreenWorkingArea = Screen.PrimaryScreen.WorkingArea;

            EnsureFormBoundsWithinArea(formToAdjust, primaryScreenWorkingArea);
        }
    }

    /// <summary>
    /// Right and bottom overflow are fixed before left and top, so a form larger than the area ends
    /// up aligned to its left and top edges; the form's size is never changed.
    /// </summary>
    private void EnsureFormBoundsWithinArea(Form formToCheck, Rectangle targetArea)
    {
        int newLeft = formToCheck.Left;
        int newTop = formToCheck.Top;

        if (formToCheck.Right > targetArea.Right)
        {
            newLeft = targetArea.Right - formToCheck.Width;
        }
        if (newLeft < targetArea.Left)
        {
            newLeft = targetArea.Left;
        }
        if (formToCheck.Bottom > targetArea.Bottom)
        {
            newTop = targetArea.Bottom - formToCheck.Height;
        }
        if (newTop < targetArea.Top)
        {
            newTop = targetArea.Top;
        }

        if (formToCheck.Left != newLeft || formToCheck.Top != newTop)
        {
            formToCheck.Left = newLeft;
            formToCheck.Top = newTop;
        }
    }

    public void Pause()
    {
        _isPaused = true;
        _closeTimer.Stop();
    }

    /// <summary>
    /// The countdown restarts from its full interval, and only after a Pause.
    /// </summary>
    public void Resume()
    {
        if (_isPaused)
        {
            _isPaused = false;
            _closeTimer.Start();
        }
    }

    public void Dispose()
    {
        _animationTimer?.Dispose();
        _closeTimer?.Dispose();
    }
}
