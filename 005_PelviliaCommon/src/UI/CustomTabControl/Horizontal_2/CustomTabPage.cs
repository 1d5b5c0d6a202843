/*
 * Draws one tab of the header. It sizes itself once from its text, measured in the parameter's
 * font. Each paint clears to a background color, writes the text centered inside margins and draws
 * an outline. A selected tab gets a bold font, the selected text color and an outline with rounded
 * top corners and outward-flaring bottom corners; an unselected tab gets the regular font, the
 * normal font color and only a bottom line. The top TabPageHeader_TopReserveHeight pixels are left
 * out of both the text area and the outline.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_2
{
  public class CustomTabPage : UserControl
  {
    private TabControlParameter
      _tabControlParameter;

    private System.ComponentModel.IContainer
      components;

    #region "constructor"
    public
      CustomTabPage(
        string
          text
        , TabControlParameter
          tabControlParameter
      )
    {
      // Text is set before Initialize because Initialize_Size measures it; the parameter must also
      // be set by then.
      InitializeComponent();
      Text = text;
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

    private void Initialize()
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

    private void Initialize_Layout()
    {
      Initialize_Size();
    }

    private void
      Initialize_Size()
    {
      // This runs from the constructor while Selected is still false, so the text is measured in
      // the regular font.
      using (Graphics g = CreateGraphics())
      {
        using (
          Font
            font =
            new
              Font(
                TabControlParameter.
                  FontName
                , TabControlParameter.
                    FontSize
                , Selected
                    ? FontStyle.
                        Bold
                    : FontStyle.
                        Regular
              )
        )
        {
          SizeF
            textSize =
              g.MeasureString(
                Text
                , font
              );

          // Width is the measured text width rounded up, plus the left and right margins; height
          // is the measured height rounded up, plus the top reserve and both vertical margins. For
          // text measuring 53.2 by 14.6, with margins left 4, right 4, top 2, bottom 2 and a
          // reserve of 6, the size is 62 by 25.
          int
            w =
              (int)
                Math.Ceiling(
                  textSize.Width
                )
                + TabControlParameter.
                    TextMargins.
                    Left
                + TabControlParameter.
                    TextMargins.
                    Right
                ;
          int
            h =
              (int)
                Math.Ceiling(
                  textSize.Height
                )
                + TabControlParameter.
                    TabPageHeader_TopReserveHeight
                + TabControlParameter.
                    TextMargins.
                    Top
                + TabControlParameter.
                    TextMargins.
                    Bottom
                ;
          Size =
            new
              Size(
                w
                , h
              );
        }
      }
    }
    #endregion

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
      Draw_Background(
        g
      );
      Draw_Text(
        g
      );
      Draw_TextBorder(
        g
      );
    }

    private
      void
      Draw_Background(
        Graphics
          g
      )
    {
      // The whole face is cleared to the selected background color whatever the Selected state;
      // only the text and the outline differ between states.
      g.Clear(
        TabControlParameter.
          SelectedTextBkColor
      );
    }

    private
      void
      Draw_Text(
        Graphics
          g
      )
    {
      // The text box leaves out the reserve band and all four margins. For the 62x25 tab above it
      // is (4, 8, 54, 15).
      Rectangle
        rect =
          new Rectangle(
            TabControlParameter.
              TextMargins.
              Left
            , TabControlParameter.
                TabPageHeader_TopReserveHeight
              + TabControlParameter.
                  TextMargins.
                  Top
            , Width
              - TabControlParameter.
                  TextMargins.
                  Left
              - TabControlParameter.
                  TextMargins.
                  Right
            , Height
              - TabControlParameter.
                  TabPageHeader_TopReserveHeight
              - TabControlParameter.
                  TextMargins.
                  Bottom
              - TabControlParameter.
                  TextMargins.
                  Top
          );

      using (
        Font
          font =
          new
            Font(
              TabControlParameter.
                FontName
              , TabControlParameter.
                  FontSize
              , Selected
                  ? FontStyle.
                      Bold
                  : FontStyle.
                      Regular
            )
      )
      {
        using (
          Brush
            myBrush =
            new
              SolidBrush(
                Selected
                  ?
                  TabControlParameter.
                    SelectedTextColor
                  :
                  TabControlParameter.
                    FontColor
              )
        )
        {
          // Centering in both directions splits any spare room evenly around the text.
          StringFormat
            _sf =
              new
                StringFormat();
          _sf.Alignment =
            StringAlignment.
              Center;
          _sf.LineAlignment =
            StringAlignment.
              Center;

          g.DrawString(
            Text
            , font
            , myBrush
            , rect
            , _sf
          );
        }
      }
    }

    private
      void
      Draw_TextBorder(
        Graphics
          g
      )
    {
      // The outline box starts below the reserve band, and the corner points are pulled in by one
      // pixel on the right and bottom so the lines fall on drawable pixels. For 62x25 with reserve
      // 6 the corners are lt (0, 6), lb (0, 24), rt (61, 6) and rb (61, 24).
      Rectangle
        rect =
          new Rectangle(
            0
            , TabControlParameter.
                TabPageHeader_TopReserveHeight
            , Width
            , Height
              - TabControlParameter.
                  TabPageHeader_TopReserveHeight
          );

      Point
        lt =
          new
            Point(
              rect.
                Left
              , rect.
                  Top
            );
      Point
        lb =
          new
            Point(
              rect.
                Left
              , rect.
                  Bottom
                  - 1
            );
      Point
        rt =
          new
            Point(
              rect.
                Right
                - 1
              , rect.
                  Top
            );
      Point
        rb =
          new
            Point(
              rect.
                Right
                - 1
              , rect.
                  Bottom
                  - 1
            );

      using (
        Pen
          myPen =
          new
            Pen(
              TabControlParameter.
                SeparatorLineColor
              , -1
            )
      )
      {
        if (Selected)
        {
          // The selected outline walks from the bottom-left corner up the left side, across the
          // top and down the right side, moving the corner points by the radius r as it goes. With
          // r = 4 and the corners above, the first quarter arc lies in (-4, 16, 8, 8) and runs
          // from (4, 20) down to (0, 24).
          Rectangle
            arcRect =
              new
                Rectangle(
                  lb.
                    X
                    - TabControlParameter.
                        RoundArcRadius
                  , lb.
                      Y
                      - 2 * TabControlParameter.
                              RoundArcRadius
                  , TabControlParameter.
                      RoundArcRadius
                    * 2
                  , TabControlParameter.
                      RoundArcRadius
                    * 2
                );

          g.DrawArc(
            myPen
            , arcRect
            , 0
            , 90
          );

          // lb moves to the first arc's upper end, (4, 20), and lt moves right by r to (4, 6). p1o
          // sits r below lt at (4, 10), so the left side runs from (4, 20) up to (4, 10).
          lb.Offset(
            TabControlParameter.
              RoundArcRadius
            , -TabControlParameter.
                RoundArcRadius
          );
          lt.Offset(
            TabControlParameter.
              RoundArcRadius
            , 0
          );

          Point
            p1o =
              lt;
          p1o.Offset(
            0
            , TabControlParameter.
                RoundArcRadius
          );
          g.DrawLine(
            myPen
            , lb
            , p1o
          );

          // The top-left rounded corner lies in (4, 6, 8, 8) and sweeps from 180 to 270 degrees,
          // from (4, 10) to (8, 6).
          arcRect =
            new
              Rectangle(
                lt.
                  X
                , lt.
                    Y
                , TabControlParameter.
                    RoundArcRadius
                  * 2
                , TabControlParameter.
                    RoundArcRadius
                  * 2
              );
          g.DrawArc(
            myPen
            , arcRect
            , 180
            , 90
          );

          // lt moves to that arc's end, (8, 6), and rt moves left by 2r to (53, 6), which gives
          // the top edge from (8, 6) to (53, 6).
          lt.Offset(
            TabControlParameter.
              RoundArcRadius
            , 0
          );
          rt.Offset(
            -2 * TabControlParameter.
                   RoundArcRadius
            , 0
          );

          g.DrawLine(
            myPen
            , lt
            , rt
          );

          // The top-right corner lies in (49, 6, 8, 8) and sweeps from 270 to 360 degrees, from
          // (53, 6) to (57, 10).
          arcRect =
            new
              Rectangle(
                rt.
                  X
                  - TabControlParameter.
                      RoundArcRadius
                , lt.
                    Y
                , TabControlParameter.
                    RoundArcRadius
                  * 2
                , TabControlParameter.
                    RoundArcRadius
                  * 2
              );
          g.DrawArc(
            myPen
            , arcRect
            , 270
            , 90
          );

          // rt moves to (57, 10) and rb moves in by r both ways to (57, 20), which gives the right
          // side.
          rt.Offset(
            TabControlParameter.
              RoundArcRadius
            , TabControlParameter.
                RoundArcRadius
          );
          rb.Offset(
            -TabControlParameter.
              RoundArcRadius
            , -TabControlParameter.
                RoundArcRadius
          );
          g.DrawLine(
            myPen
            , rt
            , rb
          );

          // The last quarter arc lies in (57, 16, 8, 8) and sweeps from 90 to 180 degrees, from
          // the bottom-right corner (61, 24) to (57, 20), so both bottom corners flare outward.
          arcRect =
            new
              Rectangle(
                rb.
                  X
                , rb.
                    Y
                  - TabControlParameter.
                      RoundArcRadius
                , TabControlParameter.
                    RoundArcRadius
                  * 2
                , TabControlParameter.
                    RoundArcRadius
                  * 2
              );
          g.DrawArc(
            myPen
            , arcRect
            , 90
            , 90
          );
        }
        else
        {
          // An unselected tab gets only its bottom line, from (0, 24) to (61, 24) in the example.
          g.DrawLine(
            myPen
            , lb
            , rb
          );
        }
      }
    }

    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
      }
    }

    #region "SubControl"
    private Control _subControl;
    /// <summary>
    /// The control is only stored; nothing in this class reads it.
    /// </summary>
    public Control SubControl
    {
      get
      {
        return
          _subControl;
      }
      set
      {
        _subControl =
          value;
      }
    }
    #endregion

    private bool _selected;
    public bool Selected
    {
      get
      {
        return
          _selected;
      }
      set
      {
        // Repaints only on a real change and only once the window handle exists. The size is not
        // remeasured, only repainted.
        if (
          _selected != value
        )
        {
          _selected =
            value;

          if (
            IsHandleCreated
          )
          {
            Refresh();
          }
        }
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
