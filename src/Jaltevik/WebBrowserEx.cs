/*
 * Turns left-button drags inside the web browser into scrolling. The constructor registers the
 * control as an application-wide message filter, and Dispose unregisters it. PreFilterMessage sees
 * every mouse message first; it acts only on those aimed at a window found by IsChildestWindow. A
 * button-down starts a drag and records its start point, each move scrolls by the distance since
 * the last point through ScrollBarHelper, and button-up ends the drag; the drag fields carry this
 * state between messages.
 */
using System;
using System.Windows.Forms;
using Jaltevik.Components;
using Jaltevik.Libs;

namespace Jaltevik;
public class WebBrowserEx : WebBrowser, OpenNETCF.Windows.Forms.IMessageFilter, IDisposable
{
    /// <summary>
    /// Only GW_CHILD and GW_HWNDNEXT are passed to GetWindow.
    /// </summary>
    private enum GetWindowFlags
    {
        GW_HWNDFIRST = 0,
        GW_HWNDLAST = 1,
        GW_HWNDNEXT = 2,
        GW_HWNDPREV = 3,
        GW_OWNER = 4,
        GW_CHILD = 5,
        GW_MAX = 5
    }

    ScrollBarHelper helper;

    /// <summary>
    /// Last seen pointer position, replaced on every move so each scroll step is incremental.
    /// </summary>
    int dragStartX, dragStartY;
    bool dragging = false;
    int dragSpeed = 1;

    IntPtr handle = IntPtr.Zero;

    public WebBrowserEx()
    {
        OpenNETCF.Windows.Forms.ApplicationEx.AddMessageFilter(this);

        helper = new ScrollBarHelper(this);
        handle = this.Handle;
    }

    protected override void Dispose(bool disposing)
    {
        // Takes the control out of the application-wide filter list so the filter no longer
        // reaches a disposed control.
        OpenNETCF.Windows.Forms.ApplicationEx.RemoveMessageFilter(this);
        base.Dispose(disposing);
    }

    #region IMessageFilter Member

    public bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m)
    {
        if (Global.MakeSelection)
        {
            return false; // in map mode not reject map move by WebBrowserEx
        }

        {
            // While a click context is running, mouse messages pass through untouched.
            if (!ClickContext.ContextExecuting)
            {
                if (m.Msg == 0x0201 || // LBUTTONDOWN
                    m.Msg == 0x0202 || // LBUTTONUP
                    m.Msg == 0x0200) // MOUSEMOVE
                {
                    if (IsChildestWindow(handle, m.HWnd))
                    {
                        // The low 16 bits hold x and the high 16 bits hold y, so LParam 0x00C80064
                        // gives x=100, y=200.
                        int xPos = (int)m.LParam & 0xffff;
                        int yPos = ((int)m.LParam >> 16) & 0xffff;

                        switch (m.Msg)
                        {
                            case 0x0202: // LBUTTONUP
                                {
                                    dragging = false;
                                    // Returning true consumes the message, so the browser itself
                                    // never receives it.
                                    return true;
                                }
                            case 0x0201: // LBUTTONDOWN
                                {
                                    dragging = true;
                                    dragStartX = xPos;
                                    dragStartY = yPos;
                                    // A press in the rightmost eighth triples vertical speed: with
                                    // Width 240 the threshold is 210, so x=215 gives speed 3.
                                    dragSpeed = (xPos > this.Width - (this.Width / 8)) ? 3 : 1;
                                    return true;
                                }
                            case 0x0200: // MOUSEMOVE
                                {
                                    if (dragging)
                                    {
                                        // Moving the finger up 10 px gives deltaY=10, which
                                        // scrolls down by 10, or 30 at speed 3; horizontal
                                        // movement is never scaled.
                                        int deltaX = dragStartX - xPos;
                                        int deltaY = dragStartY - yPos;

                                        dragStartX = xPos;
                                        dragStartY = yPos;

                                        helper.SetVPositionDelta(deltaY * dragSpeed);
                                        helper.SetHPositionDelta(deltaX);
                                    }
                                    return true;
                                }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Descends the first-child chain to the deepest window, then walks that window's later
    /// siblings. Returns true only if hCheck is found there.
    /// </summary>
    private static bool IsChildestWindow(IntPtr hWnd, IntPtr hCheck)
    {
        IntPtr result = hWnd;
        while ((hWnd = GetWindow(hWnd, (int)GetWindowFlags.GW_CHILD)) != IntPtr.Zero)
        {
            result = hWnd;
        }
        hWnd = result;
        while (result != hCheck && (hWnd = GetWindow(result, (int)GetWindowFlags.GW_HWNDNEXT)) != IntPtr.Zero)
        {
            result = hWnd;
        }
        // When the loop stops on a match, hWnd is still non-zero; when the siblings run out, it is
        // zero.
        return (hWnd != IntPtr.Zero);
    }
    #endregion

    [System.Runtime.InteropServices.DllImport("coredll.dll")]
    private static extern IntPtr GetWindow(IntPtr hwnd, int cmd);
}
