/*
 * Combines a tab header and a content area into one control: a BorderLayout on this control puts
 * the header at the top and the content in the center. The header is created on first access with
 * the shared TabControlParameter, and its activation-change event is hooked at that moment. From
 * then on, each change of the activated page empties the content area and refills it with that
 * page's SubControl. Adding, removing and membership checks go straight to the header. The
 * parameter must be assigned before Initialize, because the back color and the header both read
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
  public class CustomTabControl : UserControl
  {
    private TabControlParameter
      _tabControlParameter;

    private System.ComponentModel.IContainer
      components;

    public
      CustomTabControl(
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
      // This line dereferences the parameter, so a null parameter throws here during construction.
      BackColor =
        TabControlParameter.
          TabPageHeader_selectedTextBkColor;
      Initialize_Layout();
    }

    private void
      Initialize_Layout()
    {
      Pelvilia.Common.UI.Layout.BorderLayout
        borderLayout;

      borderLayout =
        new
          Pelvilia.Common.UI.Layout.BorderLayout(
            this
          );
      // Spacing takes a fixed 4 and the parameter's header-to-content distance; both values go to
      // the layout unchanged.
      borderLayout.SetSpacing(
        4
        , TabControlParameter.
            Distance_Of_Header2Content
      );
      borderLayout.SetMargins(
        0
        , 8
        , 8
        , 0
      );

      // The BorderData objects are not stored; setting Layout is the only step here that ties each
      // child to borderLayout. Reading CustomTabControlContent and CustomTabControlHeader here
      // also creates them, content first.
      new Pelvilia.Common.UI.Layout.BorderData(
        CustomTabControlContent
        , Pelvilia.Common.UI.Layout.BorderLayoutPosition.
            Center
      )
      {
        Layout =
          borderLayout
      };

      new Pelvilia.Common.UI.Layout.BorderData(
        CustomTabControlHeader
        , Pelvilia.Common.UI.Layout.BorderLayoutPosition.
            Top
      )
      {
        Layout =
          borderLayout
      };
    }

    private CustomTabControlContent
      _customTabControlContent;

    public CustomTabControlContent
      CustomTabControlContent
    {
      get
      {
        // The content area is created once, on first read, and it takes no parameter.
        if (_customTabControlContent == null)
        {
          _customTabControlContent =
            new CustomTabControlContent();
        }

        return
          _customTabControlContent;
      }
    }

    private
      CustomTabControlHeader
      _customTabControlHeader
      ;
    public
      CustomTabControlHeader
      CustomTabControlHeader
    {
      get
      {
        if (
          _customTabControlHeader
          == null
        )
        {
          // The handler is attached only inside this creation branch, so it is subscribed once,
          // however often the property is read.
          _customTabControlHeader =
            new
              CustomTabControlHeader(
                TabControlParameter
              );
          _customTabControlHeader.
            Event_ActivatedTabPageChanged
            += _customTabControlHeader_Event_ActivatedTabPageChanged
            ;
        }

        return
          _customTabControlHeader;
      }
    }

    /// <summary>
    /// Controls.Clear detaches the previous page's SubControl without disposing it, and then the
    /// newly activated page's SubControl is added. When no page is active, the content area stays
    /// empty.
    /// </summary>
    void _customTabControlHeader_Event_ActivatedTabPageChanged(
      object sender
      , EventArgs e
    )
    {
      CustomTabControlContent
        .Controls.Clear();

      if (
        CustomTabControlHeader
          .ActivatedTabPage != null
      )
      {
        CustomTabControlContent
          .Controls.Add(
            CustomTabControlHeader
              .ActivatedTabPage
              .SubControl
          );
      }
    }

    public
      void AddTabPage(
        CustomTabPage
          tabPage
      )
    {
      CustomTabControlHeader
        .AddTabPage(
          tabPage
        );
    }

    public
      void RemoveTabPage(
        CustomTabPage
          tabPage
      )
    {
      CustomTabControlHeader
        .RemoveTabPage(
          tabPage
        );
    }

    public
      bool IsContainTabPage(
        CustomTabPage
          tabPage
      )
    {
      return
        CustomTabControlHeader.IsContainTabPage(
          tabPage
        );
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
