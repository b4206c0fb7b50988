/*
 * Shows the about dialog, replacing the designer's placeholder texts with the assembly's file
 * description and the version and build strings from Util.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace BSFdown
{
  /// <summary>
  /// バージョン情報画面
  /// </summary>
  public partial class About : Form
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public About()
    {
      InitializeComponent();

      FileVersionInfo info =
          FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
      // Runs after InitializeComponent, so these values overwrite the texts the designer set.
      DescriptionLabel.Text = info.FileDescription;
      VersionLabel.Text = "Version " + Util.getVersionLongString();
      BuildDateLabel.Text = "Build " + Util.getBuildDateString();
    }

    /// <summary>
    /// OKボタンを押下したときの処理
    /// </summary>
    private void OKButton_Click(object sender, EventArgs e)
    {
      Close();
    }
  }
}
