/*
 * Keeps an ordered list of CustomTabPage controls, lays them out in a row inside an inner
 * container, and tracks which one is activated. The inner container sits at the top of a
 * BorderLayout on the header. Every add or remove rebuilds the row layout first and the border
 * layout second, and then resizes the header to fit. Adding a page hooks its Click and activates
 * it at once; removing the active page falls back to the last remaining one. Each activation
 * clears Selected on every page, marks the chosen one and raises Event_ActivatedTabPageChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_2
{
  public class CustomTabControlHeader : UserControl
  {
    private TabControlParameter
      _tabControlParameter;

    private System.ComponentModel.IContainer
      components;

    #region "constructor"
    public
      CustomTabControlHeader(
        TabControlParameter tabControlParameter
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

    private void Initialize()
    {
      SetStyle(
        ControlStyles.UserPaint
          | ControlStyles.AllPaintingInWmPaint
          | ControlStyles.DoubleBuffer
        , true
      );
      UpdateStyles();

      // The separator is drawn at Height - 1, so a size change triggers a full repaint, which puts
      // the line on the new bottom row.
      SizeChanged += CustomTabControlHeader_SizeChanged;

      Initialize_Layout();
    }

    void CustomTabControlHeader_SizeChanged(object sender, EventArgs e)
    {
      Refresh();
    }
    #endregion

    private
      Pelvilia.Common.UI.Layout.BorderLayout
      _layout_Main
      ;
    public
      Pelvilia.Common.UI.Layout.BorderLayout
      Layout_Main
    {
      get
      {
        if (_layout_Main == null)
        {
          _layout_Main =
            new
              Pelvilia.Common.UI.Layout.BorderLayout(
                this
              );

          _layout_Main.SetMargins(
            8
            , 8
            , 0
            , 0
          );
        }

        return
          _layout_Main;
      }
    }

    private void Initialize_Layout()
    {
      // No pages exist at construction, so the header takes the layout's preferred size for an
      // empty container.
      new Pelvilia.Common.UI.Layout.BorderData(
        TabPageContainer
        , Pelvilia.Common.UI.Layout.BorderLayoutPosition.
            Top
      )
      {
        Layout =
          Layout_Main
      };

      Size =
        Layout_Main.PreferredContainerSize;
    }

    private UserControl _tabPageContainer;
    /// <summary>
    /// A plain transparent UserControl, created on first access, in which Layout_TabPage arranges
    /// the page controls.
    /// </summary>
    private UserControl TabPageContainer
    {
      get
      {
        if (_tabPageContainer == null)
        {
          _tabPageContainer =
            new UserControl();
          _tabPageContainer.BackColor =
            Color.Transparent;
        }

        return
          _tabPageContainer;
      }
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
        Brush
          myBrush =
          new
            SolidBrush(
              TabControlParameter.
                TabPageHeader_Background
            )
      )
      {
        g.FillRectangle(
          myBrush
          , ClientRectangle
        );
      }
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
        // The separator runs across the bottom pixel row, from (0, Height - 1) to (Width - 1,
        // Height - 1). A 300x30 header draws it on row 29.
        g.DrawLine(
          myPen
          , 0
          , Height
            - 1
            , Width
              - 1
            , Height
              - 1
        );
      }
    }

    public
      void
      AddTabPage(
        CustomTabPage
          tabPage
      )
    {
      // Adding the same page twice gives it two list entries and two Click subscriptions.
      tabPage.Click += tabPage_Click;

      TabPages.Add(
        tabPage
      );
      // The layout is rebuilt first; the newly added page then always becomes the activated one,
      // and the event fires.
      ApplyLayout();
      ActivateTabPage(
        tabPage
      );
    }

    void tabPage_Click(object sender, EventArgs e)
    {
      // A sender that is not a CustomTabPage becomes null, which leaves no page selected and
      // clears ActivatedTabPage.
      ActivateTabPage(
        sender as CustomTabPage
      );
    }

    public
      void
      RemoveTabPage(
        CustomTabPage
          tabPage
      )
    {
      // This removes one Click subscription and the first matching list entry. For a page not in
      // the list, the list is unchanged, but the layout is still rebuilt.
      tabPage.Click -= tabPage_Click;

      TabPages.Remove(
        tabPage
      );
      ApplyLayout();
      // Only removing the active page changes activation. With pages A, B and C and B active,
      // removing B activates C. Removing the only page activates null and still raises the event.
      if (ActivatedTabPage == tabPage)
      {
        ActivateTabPage(
          TabPages.LastOrDefault()
        );
      }
    }

    public
      bool
      IsContainTabPage(
        CustomTabPage
          tabPage
      )
    {
      return
        TabPages.Contains(
          tabPage
        );
    }

    private CustomTabPage _activatedTabPage;
    public
      CustomTabPage ActivatedTabPage
    {
      get
      {
        return
          _activatedTabPage;
      }
      // The setter is private, so the active page changes only through ActivateTabPage, which
      // always raises the event afterwards.
      private set
      {
        _activatedTabPage =
          value;
      }
    }

    public
      event
        EventHandler
        Event_ActivatedTabPageChanged
        ;

    private
      void
      Invoke_Event_ActivatedTabPageChanged()
    {
      // The null check skips raising the event when no handler is attached.
      if (Event_ActivatedTabPageChanged != null)
      {
        Event_ActivatedTabPageChanged(
          this
          , EventArgs.Empty
        );
      }
    }

    private
      void
      ActivateTabPage(
        CustomTabPage tabPage
      )
    {
      // Every listed page is deselected first, so afterwards only the chosen page is selected. The
      // event fires even when the same page is activated again.
      foreach (
        CustomTabPage
          tp
        in
          TabPages
      )
      {
        tp.Selected =
          false;
      }

      if (
        tabPage
        != null
      )
      {
        tabPage.Selected =
          true;
      }

      ActivatedTabPage =
        tabPage
        ;

      Invoke_Event_ActivatedTabPageChanged();
    }

    private
      Pelvilia.Common.UI.Layout.RowLayout
        _layout_TabPage
        ;
    public
      Pelvilia.Common.UI.Layout.RowLayout
      Layout_TabPage
    {
      get
      {
        if (_layout_TabPage == null)
        {
          _layout_TabPage =
            new
              Pelvilia.Common.UI.Layout.RowLayout(
                TabPageContainer
                , Orientation.
                    Horizontal
              );
          _layout_TabPage.SetSpacing(
            4
            , 4
          );
          _layout_TabPage.
            Fill =
            true
            ;
        }

        return
          _layout_TabPage;
      }
      set
      {
        _layout_TabPage =
          value;
      }
    }

    /// <summary>
    /// Clears earlier layout data and re-adds the container, so each rebuild starts from a single
    /// entry. The header is then resized to the layout's preferred size.
    /// </summary>
    private void ApplyLayout_Main()
    {
      Layout_Main.ClearData();

      new Pelvilia.Common.UI.Layout.BorderData(
        TabPageContainer
        , Pelvilia.Common.UI.Layout.BorderLayoutPosition.
            Top
      )
      {
        Layout =
          Layout_Main
      };

      Size =
        Layout_Main.PreferredContainerSize;
    }

    private void ApplyLayout()
    {
      // The row layout runs first, so the inner container already has its new size when the border
      // layout is rebuilt and the header is resized.
      ApplyLayout_TabPage();
      ApplyLayout_Main();
    }

    private void ApplyLayout_TabPage()
    {
      // The row data is rebuilt from scratch and registered in list order.
      Layout_TabPage.ClearData();

      foreach(
        CustomTabPage
          cTabPage
        in
          TabPages
      )
      {
        new Pelvilia.Common.UI.Layout.RowData(
          cTabPage
        )
        {
          Layout =
            Layout_TabPage
        };
      }

      TabPageContainer.Size =
        Layout_TabPage
          .PreferredContainerSize
        ;
    }

    private List<CustomTabPage> _tabPages;
    /// <summary>
    /// Created empty on first access; its order decides which page becomes active when the active
    /// one is removed.
    /// </summary>
    private List<CustomTabPage> TabPages
    {
      get
      {
        if (_tabPages == null)
        {
          _tabPages = new List<CustomTabPage>();
        }

        return
          _tabPages;
      }
      set
      {
        _tabPages = value;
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
