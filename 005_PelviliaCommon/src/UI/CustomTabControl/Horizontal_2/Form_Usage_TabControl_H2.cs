/*
 * Builds a CustomTabControl that fills the form's center, with margins of 8 on every side, and
 * adds three tabs, each holding a Button as its SubControl. The TabControlParameter is fetched
 * lazily from CustomTabControl_Serialize_H2.Instance on first read, which happens during
 * Initialize_Layout. The same object is then handed to the tab control and to every tab.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_2
{
  public class Form_Usage_TabControl_H2 : Form
  {
    private TabControlParameter
      _tabControlParameter;

    private System.ComponentModel.IContainer
      components;

    #region "constructor"
    public Form_Usage_TabControl_H2()
    {
      InitializeComponent();
      Initialize();
    }

    private void Initialize()
    {
      Initialize_Layout();
    }
    #endregion

    public TabControlParameter
      TabControlParameter
    {
      get
      {
        // The constructor reads this property during Initialize, so the singleton's parameter is
        // in use before any caller can assign another; a later assignment does not reach the
        // controls already built.
        if (
          _tabControlParameter
          == null
        )
        {
          _tabControlParameter =
            Horizontal_2.CustomTabControl_Serialize_H2.
              Instance.
              TabControlParameter;
        }

        return
          _tabControlParameter;
      }
      set
      {
        _tabControlParameter =
          value;
      }
    }

    private log4net.ILog _log;
    private log4net.ILog log
    {
      get
      {
        if (
          _log
          == null
        )
        {
          // GetCurrentMethod inside this getter reports this class as the declaring type, so the
          // logger takes this form's full type name; it is created once and cached.
          string
            loggerName =
              System.Reflection.MethodBase.
                GetCurrentMethod().
                DeclaringType.
                ToString();

          _log =
            log4net.LogManager.
              GetLogger(
                loggerName
              );
        }
        return
          _log;
      }
    }

    private void Initialize_Layout()
    {
      CustomTabControl
        customTabControl =
          new
            CustomTabControl(
              TabControlParameter
            );
      Pelvilia.Common.UI.Layout.BorderLayout
        borderLayout =
          new
            Pelvilia.Common.UI.Layout.BorderLayout(
              this
            );
      borderLayout.SetMargins(
        8
        , 8
        , 8
        , 8
      );
      new Pelvilia.Common.UI.Layout.BorderData(
        customTabControl
        , Pelvilia.Common.UI.Layout.BorderLayoutPosition.
            Center
      )
      {
        Layout =
          borderLayout
      };

      // Both locals are reused: each block creates a fresh page and a fresh button, then hands the
      // page to the tab control.
      Button
        button =
        null;
      CustomTabPage
        tabPage =
        null;

      tabPage =
        new
          CustomTabPage(
            "TabPage_123456789"
            , TabControlParameter
          );
      button =
        new
          Button();
      button.Text =
        "button_1";
      // Only the first button is docked to fill its parent; the other two keep the default Button
      // size and position.
      button.Dock =
        DockStyle.
          Fill;
      tabPage.SubControl =
        button;
      customTabControl.AddTabPage(
        tabPage
      );

      tabPage =
        new
          CustomTabPage(
            "TabPage_2"
            , TabControlParameter
          );
      button =
        new
          Button();
      button.Text =
        "button_2";
      tabPage.SubControl =
        button;
      customTabControl.AddTabPage(
        tabPage
      );

      tabPage =
        new
          CustomTabPage(
            "TabPage_3"
            , TabControlParameter
          );
      button =
        new
          Button();
      button.Text =
        "button_3";
      tabPage.SubControl =
        button;
      customTabControl.AddTabPage(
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
      Text =
        "Form_Usage_1";
    }
  }
}
