/*
 * Draws a close mark, an X from corner to corner, on an owner-drawn, double-buffered user control,
 * with the button color and pen width from a TabControlParameter. The constructor stores the
 * parameter before Initialize, each paint reads it again, and the pen is disposed at the end of
 * every paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
  public class ButtonTagPageClose : UserControl
  {
    private TabControlParameter
      _tabControlParameter;

    private System.ComponentModel.IContainer
      components;

    public
      ButtonTagPageClose(
        TabControlParameter
          tabControlParameter
      )
    {
      InitializeComponent();
      TabControlParameter =
        tabControlParameter;
      Initialize();
    }

    public TabControlParameter
      TabControlParameter
    {
      get
      {
        return
          _tabControlParameter;
      }
      set
      {
        _tabControlParameter =
          value;
      }
    }

    private void
      Initialize()
    {
      SetStyle(
        ControlStyles.UserPaint
          | ControlStyles.AllPaintingInWmPaint
          | ControlStyles.DoubleBuffer
        , true
      );
      UpdateStyles();

      Initialize_Layout();
    }

    private void
      Initialize_Layout()
    {
    }

    protected override
      void
      OnPaint(
        PaintEventArgs
          e
      )
    {
      CustomPaint(
        e.Graphics
      );
      base.OnPaint(
        e
      );
    }

    private
      void
      CustomPaint(
        Graphics
          g
      )
    {
      using (
        Pen
          myPen =
          new
            Pen(
              TabControlParameter.
                TabPageHeader_ButtonColor
              , (float)
                TabControlParameter.
                  TabPageHeader_PenWidth
            )
      )
      {
        // One pixel comes off the width and the height, so the diagonals end on the last drawable
        // pixel.
        Rectangle
          rectMain =
          new
            Rectangle(
              0
              , 0
              , this.Width
                - 1
              , this.Height
                - 1
            );

        // The first diagonal runs from top-left to bottom-right: on a 16x16 control, from (0, 0)
        // to (15, 15).
        g.DrawLine(
          myPen
          , new Point(
              rectMain.
                Left
              , rectMain.
                  Top
            )
          , new Point(
              rectMain.
                Right
              , rectMain.
                  Bottom
            )
        );

        // The second diagonal runs from top-right to bottom-left, (15, 0) to (0, 15) on the same
        // control, and crosses the first at the center.
        g.DrawLine(
          myPen
          , new Point(
              rectMain.
                Right
              , rectMain.
                  Top
            )
          , new Point(
              rectMain.
                Left
              , rectMain.
                  Bottom
            )
        );
      }
    }

    protected override
      void
      Dispose(
        bool
          disposing
      )
    {
      // Only a disposing call frees the component container; base disposal always follows.
      if (
        disposing
        && components != null
      )
      {
        components.Dispose();
      }
      base.Dispose(
        disposing
      );
    }

    private void
      InitializeComponent()
    {
      components =
        new
          System.ComponentModel.Container();
      AutoScaleMode =
        AutoScaleMode.
          Font;
    }
  }
}
