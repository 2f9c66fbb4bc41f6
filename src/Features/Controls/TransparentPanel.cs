/*
 * Panel that answers every non-client hit-test with HTTRANSPARENT, so mouse input passes to the
 * window beneath it; other messages are handled normally.
 */
using System;
using System.Windows.Forms;

namespace galtaVia.Features.Controls;
public class TransparentPanel : Panel
{
    const int WM_NCHITTEST = 0x84;

    const int HTTRANSPARENT = -1;
    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_NCHITTEST)
        {
            m.Result = (IntPtr)HTTRANSPARENT;
        }
        else
        {
            base.WndProc(ref m);
        }
    }
}
