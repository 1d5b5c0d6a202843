/*
 * Draws a right-pointing triangle outline on an owner-drawn user control, with the button color
 * and pen width from a TabControlParameter, as the mirror image of the left-move button. The
 * constructor stores the parameter before Initialize turns on double-buffered user painting, and
 * every paint reads that parameter. Unlike the left-move button, no transparent back color is set
 * here, so the inherited background color stays.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
  public class ButtonTabPageMoveRight : UserControl
  {
    private TabControlParameter
      _tabControlParameter;

    private System.ComponentModel.IContainer
      components;

    public
      ButtonTabPageMoveRight(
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
        // The rectangle is one pixel smaller than the control, so Right and Bottom are the last
        // drawable column and row.
        Rectangle
          rectangle_Main =
          new
            Rectangle(
              0
              , 0
              , this.Width
                - 1
              , this.Height
                - 1
            );

        Point
          p1
          , p2
          , p3
          ;
        // The tip is on the right edge at half the shrunk height. A 20x10 control puts the tip at
        // (19, 4) and the base from (0, 0) to (0, 9).
        p1 =
          new
            Point(
              rectangle_Main.
                Right
              , rectangle_Main.
                  Height
                / 2
            );
        p2 =
          new
            Point(
              rectangle_Main.
                Left
              , rectangle_Main.
                  Top
            );
        p3 =
          new
            Point(
              rectangle_Main.
                Left
              , rectangle_Main.
                  Bottom
            );

        g.DrawLine(
          myPen
          , p1
          , p2
        );
        g.DrawLine(
          myPen
          , p1
          , p3
        );

        // This line closes the triangle along the left edge.
        g.DrawLine(
          myPen
          , p2
          , p3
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
      // The component container is freed only when disposing is true; base disposal runs in both
      // cases.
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
