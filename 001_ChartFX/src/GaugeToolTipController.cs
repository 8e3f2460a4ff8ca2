using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;
using System;
using System.Windows.Forms;
using System.Drawing;

partial class GaugeToolTipController: IDisposable
{
  readonly ToolTip toolTip;
  readonly System.Windows.Forms.Timer reshowDelayTimer;
  readonly System.Windows.Forms.Timer autoPopDelayTimer;
  readonly BaseGauge m_gauge;
  bool visible;
  Point start;
  /// <summary>
  /// Set once a move reaches the system drag size from start while minimumMotionRequired is on;
  /// nothing in this code clears it.
  /// </summary>
  bool minimumConsideredMotionReached = false;

  public GaugeToolTipController(BaseGauge gauge)
  {
    m_gauge = gauge;
    m_gauge.MouseMove += control_MouseMove;

    toolTip = new ToolTip();
    toolTip.Active = true;
    toolTip.ShowAlways = true;
    toolTip.AutomaticDelay = GlobalSettings.Instance.ToolTipAutomaticDelay;
    visible = false;

    reshowDelayTimer = new System.Windows.Forms.Timer();
    reshowDelayTimer.Tick += showTimer_Tick;
    // Delay between the last mouse move and showing the tip; the second timer hides the tip after
    // the ToolTip's AutoPopDelay.
    reshowDelayTimer.Interval = toolTip.ReshowDelay;
    reshowDelayTimer.Enabled = false;

    autoPopDelayTimer = new System.Windows.Forms.Timer();
    autoPopDelayTimer.Tick += hideTimer_Tick;
    autoPopDelayTimer.Interval = toolTip.AutoPopDelay;
    autoPopDelayTimer.Enabled = false;

    m_gauge.HandleDestroyed += control_HandleDestroyed;
    m_gauge.MouseLeave += control_MouseLeave;
  }

  /// <summary>
  /// When true, small moves are ignored until the first one reaching SystemInformation.DragSize;
  /// SetTipEnabled sets this flag and IsTipEnabled reads it.
  /// </summary>
  bool minimumMotionRequired = false;

  public void Dispose()
  {
    toolTip.Dispose();
    reshowDelayTimer.Dispose();
    autoPopDelayTimer.Dispose();
  }

  private void hideTimer_Tick(object sender, EventArgs e)
  {
    // Clearing the text hides the tip, but visible stays set, so the next mouse move clears it
    // again.
    toolTip.SetToolTip(m_gauge, string.Empty);
    autoPopDelayTimer.Enabled = false;
  }

  private void showTimer_Tick(object sender, EventArgs e)
  {
    Point point = Control.MousePosition;
    point = m_gauge.PointToClient(point);
    // Hit-tests the point under the mouse at this moment, lets GetTip handlers see the target
    // stack, then shows the top-most non-empty target's DisplayedToolTip.
    HitTestTargetStack hitTestTargetStack = m_gauge.HitTest(point);
    IHitTestTarget renderable = hitTestTargetStack.TopMostNoneEmptyTarget;
    GetTipEventArgs request = new GetTipEventArgs(hitTestTargetStack);
    m_gauge.RaiseGetTip(request);
    string buffer = renderable.DisplayedToolTip;
    visible = true;
    toolTip.SetToolTip(m_gauge, buffer);
    reshowDelayTimer.Enabled = false;
    autoPopDelayTimer.Enabled = true;
  }

  void control_MouseMove(object sender, MouseEventArgs e)
  {
    if (minimumMotionRequired && !minimumConsideredMotionReached)
    {
      Size motion = SystemInformation.DragSize;
      // Example: with a 4x4 drag size and start at (10,10), a move to (12,13) is ignored, while
      // one to (14,10) counts.
      if (Math.Abs(e.X - start.X) < motion.Width && Math.Abs(e.Y - start.Y) < motion.Height)
        return;
      minimumConsideredMotionReached = true;
    }
    start = e.Location;
    if (visible)
    {
      toolTip.SetToolTip(m_gauge, string.Empty);
      visible = false;
      autoPopDelayTimer.Enabled = false;
    }
    // Disabling and re-enabling restarts the countdown, so the tip appears only after the pointer
    // has rested for the full interval.
    reshowDelayTimer.Enabled = false;
    reshowDelayTimer.Enabled = true;
  }

  void control_HandleDestroyed(object sender, EventArgs e)
  {
    reset();
  }

  void control_MouseLeave(object sender, EventArgs e)
  {
    reset();
  }

  void reset()
  {
    // Stops both timers but leaves any shown text and the visible flag as they are.
    reshowDelayTimer.Enabled = false;
    autoPopDelayTimer.Enabled = false;
  }

  public bool IsTipEnabled()
  {
    return minimumMotionRequired;
  }

  public void SetTipEnabled(bool value)
  {
    minimumMotionRequired = value;
    reset();
  }
}
