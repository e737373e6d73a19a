using System.Windows.Forms;
using CommonTypes;
using Utility;

namespace Views {
  /// <summary>進捗状況表示用パネル</summary>
  public partial class ProgressPanel : UserControl {
    /// <summary>
    /// The maximum only grows, so the bar shows remaining requests against the largest count seen.
    /// For example, 10 then 4 shows 4 of 10. A value of 0 resets the maximum to 1.
    /// </summary>
    public int taskNum {
      set {
        if (barTaskNum.maximum < value) {
          barTaskNum.maximum = value;
        } else if (value == 0) {
          barTaskNum.maximum = 1;
        }
        barTaskNum.value = value;
        txtTaskNum.Text = value.ToString();
      }
    }
    public SourceWebSite targetSite { get; set; }

    ProgressPanel() {
      InitializeComponent();
    }
    public ProgressPanel(SourceWebSite site) : this() {
      targetSite = site;
      groupBox.Text = EnumUtl.getDisplayName(site);
    }
    /// <summary>
    /// The box sits in the side panel at its designer's size, so its controls keep their designer
    /// places too (see MainViewBase.ScaleChildren).
    /// </summary>
    protected override bool ScaleChildren {
      get { return false; }
    }
    //delegate
    public void setProgress(ProgressInfo info) {
      // This may be called off the UI thread. Invoke runs it again on the UI thread and waits for
      // it to finish.
      if (InvokeRequired) {
        this.Invoke(new dlgSetProgress(setProgress), new object[] { info });
      } else {
        this.barProgress.value = info.percent;
        this.lblProgress.Text = info.message;
      }
    }
    //invoke元から呼ばれる
    delegate void dlgSetProgress(ProgressInfo info);
  }
}
