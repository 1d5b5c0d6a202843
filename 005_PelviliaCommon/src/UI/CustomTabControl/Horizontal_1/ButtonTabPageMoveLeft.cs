/*
 * Draws a left-pointing triangle outline on a transparent, owner-drawn user control, using the
 * button color and pen width from a TabControlParameter. The constructor builds the component
 * container and stores the parameter, and only then runs Initialize, which turns on
 * double-buffered user painting. Every later paint reads the parameter, so it must not be null
 * when the control is first drawn. OnPaint draws the triangle before base painting raises any
 * Paint handlers.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
  public class ButtonTabPageMoveLeft : UserControl
  {
    private TabControlParameter
      _tabControlParameter;

    private System.ComponentModel.IContainer
      components;

    public
      ButtonTabPageMoveLeft(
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
      // With user painting, all painting in WM_PAINT and double buffering, OnPaint draws the whole
      // face with no separate background erase, which avoids flicker.
      SetStyle(
        ControlStyles.UserPaint
          | ControlStyles.AllPaintingInWmPaint
          | ControlStyles.DoubleBuffer
        , true
      );
      UpdateStyles();

      BackColor =
        Color.
          Transparent
      ;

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
        // Width and height shrink by one, so Right and Bottom land on the last pixel column and
        // row: a 20x10 control gives Right 19 and Bottom 9.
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
        // The tip sits on the left edge at half the shrunk height, using integer division. With
        // Bottom 9 the tip is at (0, 4), and the base runs from (19, 0) to (19, 9).
        p1 =
          new
            Point(
              rectangle_Main.
                Left
              , rectangle_Main.
                  Height
                / 2
            );
        p2 =
          new
            Point(
              rectangle_Main.
                Right
              , rectangle_Main.
                  Top
            );
        p3 =
          new
            Point(
              rectangle_Main.
                Right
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

        // This third line closes the triangle along the right edge.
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
