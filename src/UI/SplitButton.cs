/*
 * Draws a button with a narrow drop-down strip on one side. A press in the strip, or the Down key,
 * opens the control's ContextMenuStrip below the button, and a press elsewhere acts as a normal
 * click. When ShowSplit is false, each overridden input and focus handler just defers to the base
 * Button. Otherwise the handlers drive a PushButtonState field themselves, and SetButtonDrawState
 * recomputes it from the enabled, cursor and focus conditions. OnPaint draws from that state and
 * also stores the strip rectangle that later mouse hit tests read, so hit testing relies on an
 * earlier paint.
 */
namespace VirtualCamera.UI
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Windows.Forms.VisualStyles;
    using ContentAlignment = System.Drawing.ContentAlignment;

    /// <summary>
    /// Button with option to use an effective split button. If used without split option
    /// just works as a normal button.
    /// </summary>
        public class SplitButton : Button
        {
            /// <summary>
            /// Twice the 3D border width. It is the inset for the strip and the text, and
            /// GetPreferredSize doubles it again. For example, a border width of 2 gives 4 here.
            /// </summary>
            private static int BorderSize = SystemInformation.Border3DSize.Width * 2;
            /// <summary>
            /// Width in pixels of the drop-down strip at the button's edge. It also fixes where the
            /// separator lines fall.
            /// </summary>
            private const int PushButtonWidth = 14;

            /// <summary>
            /// When false, the next ShowContextMenuStrip call only resets this to true instead of
            /// opening the menu. This keeps a press that dismisses the open menu from reopening it
            /// at once. While it is false, OnMouseUp raises no click and resets it.
            /// SetButtonDrawState also resets it in its focused branch.
            /// </summary>
            private bool myClickShouldShowContextMenuStrip = true;
            private PushButtonState myState;
            /// <summary>
            /// Replaced on each paint while the split is shown. Before the first paint it is empty,
            /// so no point hits the strip.
            /// </summary>
            private Rectangle myDropDownRectangle = new Rectangle();
            private bool myShowSplit = true;

            /// <summary>
            /// Sets a value indicating whether to show the split of button.
            /// </summary>
            [System.ComponentModel.DefaultValue(true)]
            public bool ShowSplit
            {
                // Only a setter exists. A real change repaints the button and asks the parent to
                // lay out again, because GetPreferredSize depends on this value.
                set
                {
                    if (value != myShowSplit)
                    {
                        myShowSplit = value;
                        Invalidate();
                        if (Parent != null)
                            Parent.PerformLayout();
                    }
                }
            }

            /// <summary>
            /// Gets or sets the state.
            /// </summary>
            /// <value>The state.</value>
            private PushButtonState State
            {
                get
                {
                    return myState;
                }
                set
                {
                    // Assigning the current state again does nothing, so the many handlers that
                    // set State cause a repaint only on a real change.
                    if (!myState.Equals(value))
                    {
                        myState = value;
                        Invalidate();
                    }
                }
            }

            /// <summary>
            /// Gets the size of the preferred.
            /// </summary>
            /// <param name="proposedSize">Size of the proposed.</param>
            /// <returns></returns>
            public override Size GetPreferredSize(Size proposedSize)
            {
                Size preferredSize = base.GetPreferredSize(proposedSize);

                // Grows only when the text plus the strip is wider than the base preferred width,
                // and then by a fixed amount. Example: base width 75 and text 70 wide give 84 >
                // 75, so the result is 75 + 14 + 4·BorderSize wide and 2·BorderSize taller.
                if (myShowSplit && !String.IsNullOrEmpty(Text))
                {
                    int measuredWidth = TextRenderer.MeasureText(Text, Font).Width + PushButtonWidth;
                    if (measuredWidth > preferredSize.Width)
                    {
                        return preferredSize + new Size(PushButtonWidth + BorderSize * 2, BorderSize * 2);
                    }
                }

                return preferredSize;
            }

            /// <summary>
            /// Called when [create control].
            /// </summary>
            protected override void OnCreateControl()
            {
                base.OnCreateControl();
                // Gives myState its first value once the control exists, for example Disabled if
                // the button is created disabled.
                SetButtonDrawState();
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.GotFocus"/> event.
            /// </summary>
            /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
            protected override void OnGotFocus(EventArgs e)
            {
                if (!myShowSplit)
                {
                    base.OnGotFocus(e);
                    return;
                }

                // With the split shown, the base handler is skipped. Focus only moves the state to
                // Default, and it leaves a Pressed or Disabled state alone.
                if (!State.Equals(PushButtonState.Pressed) && !State.Equals(PushButtonState.Disabled))
                {
                    State = PushButtonState.Default;
                }
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.LostFocus"/> event.
            /// </summary>
            /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
            protected override void OnLostFocus(EventArgs e)
            {
                if (!myShowSplit)
                {
                    base.OnLostFocus(e);
                    return;
                }

                // A disabled button keeps Disabled. Otherwise the state is recomputed, which drops
                // Default unless the cursor is over the button.
                if (!State.Equals(PushButtonState.Disabled))
                {
                    SetButtonDrawState();
                }
            }

            /// <summary>
            /// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
            /// </summary>
            /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys"/> values.</param>
            /// <returns>
            /// true if the specified key is a regular input key; otherwise, false.
            /// </returns>
            protected override bool IsInputKey(Keys keyData)
            {
                // Treating Down as an input key sends it to OnKeyDown instead of letting it move
                // focus. Without this, the keyboard could not open the menu.
                if (keyData.Equals(Keys.Down) && myShowSplit)
                {
                    return true;
                }
                else
                {
                    return base.IsInputKey(keyData);
                }
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.KeyDown"/> event.
            /// </summary>
            /// <param name="kevent">A <see cref="T:System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
            protected override void OnKeyDown(KeyEventArgs kevent)
            {
                if (!myShowSplit)
                {
                    base.OnKeyDown(kevent);
                    return;
                }

                // Down opens the menu. Space only shows the pressed look here, and the click is
                // raised on key up.
                if (kevent.KeyCode.Equals(Keys.Down))
                {
                    ShowContextMenuStrip();
                }
                else if (kevent.KeyCode.Equals(Keys.Space))
                {
                    State = PushButtonState.Pressed;
                }
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.KeyUp"/> event.
            /// </summary>
            /// <param name="kevent">A <see cref="T:System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
            protected override void OnKeyUp(KeyEventArgs kevent)
            {
                if (!myShowSplit)
                {
                    base.OnKeyUp(kevent);
                    return;
                }

                // While the menu is open, key up changes nothing. Otherwise the state is
                // recomputed first, and a Space release raises Click.
                if (ContextMenuStrip == null || !ContextMenuStrip.Visible)
                {
                    SetButtonDrawState();
                    if (kevent.KeyCode.Equals(Keys.Space))
                    {
                        OnClick(new EventArgs());
                    }
                }
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.MouseEnter"/> event.
            /// </summary>
            /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
            protected override void OnMouseEnter(EventArgs e)
            {
                if (!myShowSplit)
                {
                    base.OnMouseEnter(e);
                    return;
                }

                // Entering shows the hot look, except while Pressed or Disabled, so a drag back
                // over a held button keeps it pressed.
                if (!State.Equals(PushButtonState.Pressed) && !State.Equals(PushButtonState.Disabled))
                {
                    State = PushButtonState.Hot;
                }
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.MouseLeave"/> event.
            /// </summary>
            /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
            protected override void OnMouseLeave(EventArgs e)
            {
                if (!myShowSplit)
                {
                    base.OnMouseLeave(e);
                    return;
                }

                // Leaving returns a focused button to Default and an unfocused one to Normal. A
                // Pressed or Disabled state is left for the mouse up or enable handlers to change.
                if (!State.Equals(PushButtonState.Pressed) && !State.Equals(PushButtonState.Disabled))
                {
                    if (Focused)
                    {
                        State = PushButtonState.Default;
                    }
                    else
                    {
                        State = PushButtonState.Normal;
                    }
                }
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.MouseDown"/> event.
            /// </summary>
            /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (!myShowSplit)
                {
                    base.OnMouseDown(e);
                    return;
                }

                // Hit-tests against the one-pixel-wider strip saved by the last paint. A hit opens
                // the menu, or only rearms the flag when it is false. Any other point shows the
                // pressed look.
                if (GetCompensatedDropDownRectangle().Contains(e.Location))
                {
                    // Show drop down
                    ShowContextMenuStrip();
                }
                else
                {
                    State = PushButtonState.Pressed;
                }
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.MouseUp"/> event.
            /// </summary>
            /// <param name="mevent">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
            protected override void OnMouseUp(MouseEventArgs mevent)
            {
                if (!myShowSplit)
                {
                    base.OnMouseUp(mevent);
                    return;
                }

                // A click is raised only if the menu is closed, the flag is true, the cursor is
                // still inside the button's bounds in parent coordinates, and the release point is
                // outside the strip. Releasing after dragging off the button therefore raises
                // nothing.
                if (ContextMenuStrip == null || !ContextMenuStrip.Visible)
                {
                    SetButtonDrawState();

                    if (myClickShouldShowContextMenuStrip)
                    {
                        Rectangle r = Bounds;
                        if (r.Contains(Parent.PointToClient(Cursor.Position)))
                        {
                            if (!GetCompensatedDropDownRectangle().Contains(mevent.Location))
                            {
                                OnClick(new EventArgs());
                            }
                        }
                    }
                    else
                    {
                        // A release while the flag is false raises no click and rearms the flag,
                        // so the next strip press opens the menu again.
                        myClickShouldShowContextMenuStrip = true;
                    }
                }
            }

            private Rectangle GetCompensatedDropDownRectangle()
            {
                // The hit area is one pixel wider than the painted strip. Example: a strip at X=60
                // with width 14 covers x 60–73, and this rectangle covers 60–74.
                return new Rectangle(myDropDownRectangle.X, myDropDownRectangle.Y, myDropDownRectangle.Width + 1, myDropDownRectangle.Height);
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.EnabledChanged"/> event.
            /// </summary>
            /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
            protected override void OnEnabledChanged(EventArgs e)
            {
                base.OnEnabledChanged(e);
                // Recomputes the state so that disabling shows Disabled at once and enabling
                // restores Hot, Default or Normal.
                SetButtonDrawState();
            }

            /// <summary>
            /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
            /// </summary>
            /// <param name="pevent">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
            protected override void OnPaint(PaintEventArgs pevent)
            {
                // The base paint runs first. With the split shown, everything below is drawn over
                // it.
                base.OnPaint(pevent);

                if (!myShowSplit)
                {
                    return;
                }

                Rectangle buttonRectangle = ClientRectangle;
                Rectangle focusRectangle;
                Graphics canvas = pevent.Graphics;

                // With visual styles, the themed button fills the client area. In classic style, a
                // focused button that is not pressed is inset by one pixel, and Default or Pressed
                // gets a window-frame outline.
                if (Application.RenderWithVisualStyles)
                {
                    ButtonRenderer.DrawButton(canvas, buttonRectangle, State);
                }
                else
                {
                    focusRectangle = buttonRectangle;
                    if (Focused && State != PushButtonState.Pressed)
                    {
                        focusRectangle.Inflate(-1, -1);
                    }

                    ButtonRenderer.DrawButton(canvas, focusRectangle, State);

                    if (State == PushButtonState.Default || State == PushButtonState.Pressed)
                    {
                        canvas.DrawRectangle(SystemPens.WindowFrame, 0, 0, buttonRectangle.Width - 1, buttonRectangle.Height - 1);
                    }
                }

                // The strip sits at the right edge, inset by BorderSize at top and bottom, and the
                // text fills the rest. Example: a 100×23 button with BorderSize 4 gives the strip
                // (85,4,14,15) and the text (4,4,81,15).
                myDropDownRectangle = new Rectangle(buttonRectangle.Right - PushButtonWidth - 1, BorderSize,
                    PushButtonWidth, buttonRectangle.Height - BorderSize * 2);
                int mainButtonWidth = BorderSize;
                Rectangle textRectangle = new Rectangle(mainButtonWidth, mainButtonWidth,
                    buttonRectangle.Width - myDropDownRectangle.Width - mainButtonWidth - 1,
                    buttonRectangle.Height - mainButtonWidth * 2);

                // In right-to-left mode, the strip moves to the left edge and the text starts at
                // the strip's right edge, keeping its width. The separator lines sit at Left+14
                // and Left+15.
                if (RightToLeft == RightToLeft.Yes)
                {
                    myDropDownRectangle.X = buttonRectangle.Left;
                    textRectangle.X = myDropDownRectangle.Right;
                    if (DrawSeparator())
                    {
                        canvas.DrawLine(
                            SystemPens.ButtonHighlight,
                            buttonRectangle.Left + PushButtonWidth,
                            BorderSize,
                            buttonRectangle.Left + PushButtonWidth,
                            buttonRectangle.Bottom - BorderSize - 1);
                        canvas.DrawLine(
                            SystemPens.ButtonShadow,
                            buttonRectangle.Left + PushButtonWidth + 1,
                            BorderSize,
                            buttonRectangle.Left + PushButtonWidth + 1,
                            buttonRectangle.Bottom - BorderSize - 1);
                    }
                }
                else
                {
                    // The highlight line is drawn at Right−14 and the shadow line at Right−15,
                    // which gives a raised divider beside the strip.
                    if (DrawSeparator())
                    {
                        canvas.DrawLine(
                            SystemPens.ButtonHighlight,
                            buttonRectangle.Right - PushButtonWidth,
                            BorderSize,
                            buttonRectangle.Right - PushButtonWidth,
                            buttonRectangle.Bottom - BorderSize - 1);
                        canvas.DrawLine(
                            SystemPens.ButtonShadow,
                            buttonRectangle.Right - PushButtonWidth - 1,
                            BorderSize,
                            buttonRectangle.Right - PushButtonWidth - 1,
                            buttonRectangle.Bottom - BorderSize - 1);
                    }
                }

                PaintArrow(canvas, myDropDownRectangle);

                TextFormatFlags formatFlags;
                // Left and Top are the zero-valued flags, so each case ORs in only the horizontal
                // and vertical flags that differ from them. Any other alignment falls back to
                // top-left.
                switch (TextAlign)
                {
                    case ContentAlignment.BottomCenter:
                        formatFlags = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.BottomLeft:
                        formatFlags = TextFormatFlags.Bottom;
                        break;
                    case ContentAlignment.BottomRight:
                        formatFlags = TextFormatFlags.Bottom | TextFormatFlags.Right;
                        break;
                    case ContentAlignment.MiddleCenter:
                        formatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleLeft:
                        formatFlags = TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleRight:
                        formatFlags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.TopCenter:
                        formatFlags = TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.TopLeft:
                        formatFlags = TextFormatFlags.Default;
                        break;
                    case ContentAlignment.TopRight:
                        formatFlags = TextFormatFlags.Right;
                        break;
                    default:
                        formatFlags = TextFormatFlags.Default;
                        break;
                }

                // Without mnemonics, & is drawn literally. With mnemonics but keyboard cues off,
                // the underline is hidden while the prefix stays in effect.
                if (!UseMnemonic)
                    formatFlags |= TextFormatFlags.NoPrefix;
                else if (!ShowKeyboardCues)
                    formatFlags |= TextFormatFlags.HidePrefix;

                if (!String.IsNullOrEmpty(Text))
                {
                    if (State != PushButtonState.Disabled)
                        TextRenderer.DrawText(canvas, Text, Font, textRectangle, SystemColors.ControlText, formatFlags);
                    else
                    {
                        // In classic style, disabled text gets a light copy offset by one pixel
                        // under the gray text, which gives an etched look. With visual styles only
                        // the gray text is drawn.
                        if (!Application.RenderWithVisualStyles)
                        {
                            Rectangle shadowRectangle = new Rectangle(new Point(textRectangle.X + 1, textRectangle.Y + 1), textRectangle.Size);
                            TextRenderer.DrawText(canvas, Text, Font, shadowRectangle, SystemColors.ControlLightLight, formatFlags);
                        }

                        TextRenderer.DrawText(canvas, Text, Font, textRectangle, SystemColors.GrayText, formatFlags);
                    }
                }

                // The focus rectangle surrounds only the text area, not the strip.
                if (Focused)
                {
                    ControlPaint.DrawFocusRectangle(canvas, textRectangle);
                }
            }

            /// <summary>
            /// Normal and Disabled draw no divider, so the strip separates visually only when the
            /// button is hot, focused or pressed.
            /// </summary>
            private bool DrawSeparator()
            {
                return State == PushButtonState.Hot || State == PushButtonState.Default || State == PushButtonState.Pressed;
            }

            private void PaintArrow(Graphics g, Rectangle dropDownRect)
            {
                // Example: the strip (85,4,14,15) gives the middle (92,11). The width is even, so
                // there is no shift, and the triangle is (90,10),(95,10),(92,13): a small arrow
                // pointing down.
                Point middle = new Point(dropDownRect.Left + dropDownRect.Width / 2, dropDownRect.Top + dropDownRect.Height / 2);

                // if the width is odd - favor pushing it over one pixel right.
                middle.X += (dropDownRect.Width % 2);

                Point[] arrow = new Point[] { new Point(middle.X - 2, middle.Y - 1), new Point(middle.X + 3, middle.Y - 1), new Point(middle.X, middle.Y + 2) };

                g.FillPolygon(State == PushButtonState.Disabled ? SystemBrushes.GrayText : SystemBrushes.ControlText, arrow);
            }

            private void ShowContextMenuStrip()
            {
                // The pressed look is set even when no menu is assigned. It stays until the next
                // state recomputation, for example on mouse or key up.
                State = PushButtonState.Pressed;

                if (ContextMenuStrip != null)
                {
                    if (myClickShouldShowContextMenuStrip)
                    {
                        myClickShouldShowContextMenuStrip = false;
                        // The Closed handler is attached at each opening and removes itself when
                        // it runs, so at most one subscription from this path is live at a time.
                        ContextMenuStrip.Closed += ContextMenuStrip_Closed;
                        // Opens at the bottom-left corner of the button and extends down and to
                        // the right.
                        ContextMenuStrip.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight);
                    }
                    else
                    {
                        myClickShouldShowContextMenuStrip = true;
                    }
                }
            }

            void ContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
            {
                // Unsubscribing here keeps later closings of the same strip, perhaps shown
                // elsewhere, from reaching this button. The recomputation that follows replaces
                // the Pressed state set when the menu opened.
                ContextMenuStrip contextMenu = sender as ContextMenuStrip;
                if (contextMenu != null)
                {
                    contextMenu.Closed -= ContextMenuStrip_Closed;
                }

                SetButtonDrawState();
            }

            private void SetButtonDrawState()
            {
                // Checked in order: a disabled button gives Disabled, then cursor over the button
                // gives Hot, then focus gives Default, else Normal. The first match wins.
                if (!Enabled)
                {
                    State = PushButtonState.Disabled;
                }
                else if (Parent != null && Bounds.Contains(Parent.PointToClient(Cursor.Position)))
                {
                    State = PushButtonState.Hot;
                }
                else
                    if (Focused)
                    {
                        State = PushButtonState.Default;
                        // Only this focused branch rearms the menu flag. A Hot or Normal result
                        // leaves the flag as it was, and a later mouse up or strip press resets
                        // it.
                        myClickShouldShowContextMenuStrip = true;
                    }
                    else
                    {
                        State = PushButtonState.Normal;
                    }
            }
        }
    }
