/*
 * Turns the values typed into the main window into a SiteSetting, runs a Downloader with it on the
 * UI thread, and keeps each non-empty ResultList in resultListArray for the results window.
 * Templates flow both ways through the shared Settings object: set() fills the controls from a
 * SiteTemplate, and get() copies them back before Settings.save(). The eventHandling flag is the
 * shared state that ties the handlers together. Each handler sets it while it changes controls
 * from code, so the TextChanged and SelectedIndexChanged handlers that those changes raise do
 * nothing. The Invoke wrappers at the end let status, enable and focus updates be called from any
 * thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using BSFdown.downloader;
using BSFdown.reserve;
using BSFdown.result;
using BSFdown.settings;


namespace BSFdown
{
  /// <summary>
  /// メイン画面
  /// </summary>
  public partial class MainForm : Form
  {
    //--------------------------------------------------------------------------
    // 定数
    //--------------------------------------------------------------------------

    /// <summary>メイン画面のインスタンス</summary>
    public static MainForm instance;


    //--------------------------------------------------------------------------
    // 変数
    //--------------------------------------------------------------------------

    /// <summary>イベント処理中フラグ</summary>
    private bool eventHandling = true;

    /// <summary>ダウンロード結果一覧リスト</summary>
    private ArrayList resultListArray;
    /// <summary>
    /// Index in resultListArray of the last result added, taken from ArrayList.Add; -1 means no
    /// result has been stored yet.
    /// </summary>
    private int currentResultListIndex = -1;

    /// <summary>
    /// Created on the first 一括一覧 click and reused afterwards, so getReserveForm returns null until
    /// then.
    /// </summary>
    private ReserveForm reserveForm;

    //--------------------------------------------------------------------------
    // メソッド
    //--------------------------------------------------------------------------

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MainForm()
    {
      // Must run first: every control used below is created here.
      InitializeComponent();

      // The window title uses the FileDescription read from the running assembly file, followed by
      // the short version string.
      FileVersionInfo info =
          FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
      this.Text = info.FileDescription+" "+Util.getVersionShortString();
      VersionLabel.Text = "Version "+Util.getVersionShortString();

      // 結果ボタン無効化
      ResultButton.Enabled = false;
      // ダウンロード結果一覧リスト
      resultListArray = new ArrayList();
      // Starts at -1 because the list is empty.
      currentResultListIndex = -1;

      // デフォルト値設定
      putDefaultValues();

      // The form is published through the static field only after it is fully set up.
      instance = this;
      // The flag starts true and is only cleared here. clear() in putDefaultValues changes
      // URLTextBox, which raises TextChanged, and the true flag keeps that from prompting for a
      // template during construction.
      eventHandling = false;
    }

    /// <summary>
    /// デフォルト値をUIに設定する
    /// </summary>
    private void putDefaultValues()
    {
      // The Settings object supplies the template names for the combo box.
      Settings settings = Settings.get();

      setEncodingComboBox();
      setSettingComboBox(settings);

      // Empties every field and grid, so the window opens with no template applied and no combo
      // selection.
      clear();
      StatusTextBox.Text = "";
    }

    private void setEncodingComboBox()
    {
      EncodingComboBox.Items.Clear();
      // The combo keeps its default editable style, so getSiteSetting and get read its Text, which
      // may be a typed value not in this list.
      EncodingComboBox.Items.AddRange(SiteSetting.getEncnameList());
    }

    private void setSettingComboBox(Settings s)
    {
      // The list is rebuilt in the same order as the Settings indices, so SelectedIndex can be
      // passed straight to settings.get(index) and compared with getMatchedIndex.
      SettingComboBox.Items.Clear();
      for (int i = 0; i < s.count(); i++) {
        SettingComboBox.Items.Add(s.get(i).getName());
      }
    }

    /// <summary>
    /// 閉じるボタンを押下したときの処理
    /// </summary>
    private void CloseButton_Click(object sender, EventArgs e)
    {
      // Close raises FormClosing, which asks for confirmation and can still cancel the close.
      Close();
    }

    /// <summary>
    /// 終了時の処理
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // While a download runs (閉じる is disabled), the window is not closed.
      if (!CloseButton.Enabled) {
        e.Cancel = true;
        return;
      }
      // On Yes the logs are closed and the form goes on closing; on No the close is cancelled.
      if (MessageBox.Show("終了してもよろしいですか？",
                          "BSFDownの終了",
                          MessageBoxButtons.YesNo)
          == DialogResult.Yes) {
        // ログの終了処理
        Log.closeAll();
      }
      else {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// 開始ボタンを押下したときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StartButton_Click(object sender, EventArgs e)
    {
      // checkParams needs a URL, a save directory and both sizes as whole numbers; otherwise the
      // click does nothing and shows no message.
      if (!checkParams()) {
        // 必須項目が入力されていない場合は中止する
        return;
      }
      // The download runs on the UI thread, but setStatus calls Application.DoEvents, so a second
      // click can be handled mid-download; the flag makes that click return at once.
      if (eventHandling == false) {
        eventHandling = true;
        try {
          SiteSetting setting = getSiteSetting();
          // An interactive start asks what to do when the folder exists (ShowDialog) and does not
          // skip on errors.
          download(setting, Settings.IfDirExists.ShowDialog, false);
        }
        finally {
          eventHandling = false;
        }
      }
    }

    /// <summary>
    /// ダウンロード処理
    /// </summary>
    /// <param name="URI">URI</param>
    /// <param name="templateName">テンプレート名</param>
    /// <param name="action">ディレクトリが存在したときの動作</param>
    public void download(string URI,
                         string templateName, Settings.IfDirExists action)
    {
      // Unlike the button handler, this entry point does not check the flag first; it sets it for
      // the whole download and clears it in finally.
      eventHandling = true;
      try {
        // A template is looked up by name; an unknown name falls back to the default template.
        SiteTemplate template = Settings.get().get(templateName);
        if (template == null) {
          template = Settings.get().getDefault();
        }
        // If no default exists either, nothing is downloaded and the method returns quietly.
        if (template != null) {
          // The template's stored URI is replaced by the caller's, so one template can serve many
          // URLs.
          SiteSetting setting = template.get();
          setting.setURI(URI);
          // Batch downloads pass skipIfError = true, unlike the interactive start.
          download(setting, action, true);
        }
      }
      finally {
        eventHandling = false;
      }
    }

    /// <summary>
    /// Shared by both entry points: it locks the controls, runs the Downloader synchronously and
    /// stores a non-empty result.
    /// </summary>
    private void download(SiteSetting setting,
                          Settings.IfDirExists action, bool skipIfError)
    {
      try {
        // This also disables CloseButton, which MainForm_FormClosing checks to refuse closing
        // during the download.
        enableControls(false);
        setStatus("開始");

        // The result list records the URI and save directory it belongs to.
        ResultList result = new ResultList(setting.getURI(), setting.getDir());
        Downloader downloader = new Downloader(skipIfError);
        downloader.write(setting, action, result);
        // Both DONE and ERROR keep a non-empty result for viewing; NOTDONE drops the result and
        // leaves the button state as it was.
        switch (result.getStatus()) {
          case ResultList.STATUS.DONE:
          case ResultList.STATUS.ERROR:
            if (result.Count > 0) {
              // ArrayList.Add returns the index of the new entry, so the first stored result gets
              // index 0.
              currentResultListIndex = resultListArray.Add(result);
            }
            // enableControls(true) in finally recomputes the button afterwards. Example: a first
            // run that ends DONE with 0 entries enables the button here, but then gets true && 0 >
            // 0 = false.
            setResultButtonEnabled(true);
            break;
          case ResultList.STATUS.NOTDONE:
            break;
        }
        setStatus("完了");
      }
      finally {
        // Runs even if the downloader throws, so logs are closed and the controls are unlocked in
        // every case.
        Log.closeAll();
        enableControls(true);
        focusStartButton();
      }
    }

    /// <summary>
    /// UIからサイト設定を取得する
    /// </summary>
    /// <returns>サイト設定</returns>
    private SiteSetting getSiteSetting()
    {
      // Builds a fresh setting from the controls each time, so edits made after the last template
      // load are used.
      SiteSetting setting = new SiteSetting();

      setting.setURI(URLTextBox.Text.Trim());
      setting.setDir(SaveDirectoryTextBox.Text.Trim());
      setting.setEncoding(EncodingComboBox.Text.Trim());
      setting.setTitleTag(TitleTagTextBox.Text.Trim());
      // An empty or unparsable minimum means 0, and the maximum means Int64.MaxValue, so an open
      // end puts no limit on that side.
      long minSize = getSizeValue(MinSizeTextBox.Text.Trim(), 0);
      long maxSize = getSizeValue(MaxSizeTextBox.Text.Trim(), Int64.MaxValue);
      // Reversed bounds are swapped instead of rejected: min 500 and max 100 become min 100 and
      // max 500.
      if (maxSize < minSize) {
        // 値が逆のときは入れ替え
        long tmp = maxSize;
        maxSize = minSize;
        minSize = tmp;
      }
      setting.setMaxSize(maxSize);
      setting.setMinSize(minSize);

      // Rows.Count includes the grid's blank new-row line, whose null cells become "" below, so
      // the array can end in an empty pair.
      string[,] tagAttr = new string[TagGridView.Rows.Count, Downloader.COLS];
      for (int i = 0; i < TagGridView.Rows.Count; i++) {
        // The cells come from text-box columns, so a non-null value is a string.
        string str = (string)TagGridView.Rows[i].Cells[Downloader.COL_TAG].Value;
        tagAttr[i, Downloader.COL_TAG] = (str != null) ? str.Trim() : "";
        str = (string)TagGridView.Rows[i].Cells[Downloader.COL_ATTR].Value;
        tagAttr[i, Downloader.COL_ATTR] = (str != null) ? str.Trim() : "";
      }
      setting.setTagAttr(tagAttr);

      // Column 0 is each grid's only column; an empty grid gives null, not an empty array.
      setting.setSaveStrStart(getStrArray(SaveStrStartGridView, 0));
      setting.setSaveStrEnd(getStrArray(SaveStrEndGridView, 0));
      setting.setIgnoreStrStart(getStrArray(IgnoreStrStartGridView, 0));
      setting.setIgnoreStrEnd(getStrArray(IgnoreStrEndGridView, 0));

      return setting;
    }

    /// <summary>
    /// Any Parse failure (empty text, letters, or a value outside the Int64 range) returns the
    /// default instead of throwing.
    /// </summary>
    private long getSizeValue(string str, long defaultValue)
    {
      try {
        return Int64.Parse(str);
      }
      catch {
        return defaultValue;
      }
    }

    /// <summary>
    /// 入力チェック
    /// </summary>
    /// <returns>チェック結果</returns>
    private bool checkParams()
    {
      // URL and save directory are required; whitespace-only counts as empty.
      if (URLTextBox.Text.Trim().Length == 0
          || SaveDirectoryTextBox.Text.Trim().Length == 0) {
        // 必須項目が未入力のためNG
        return false;
      }

      if (MinSizeTextBox.Text.Trim().Length == 0
          || MaxSizeTextBox.Text.Trim().Length == 0) {
        // 必須項目が未入力のためNG
        return false;
      }
      // The number is parsed only to check it and is thrown away, so negative values such as "-5"
      // pass.
      try {
        Int64.Parse(MinSizeTextBox.Text.Trim());
      }
      catch {
        return false;
      }
      try {
        Int64.Parse(MaxSizeTextBox.Text.Trim());
      }
      catch {
        return false;
      }

      return true;
    }

    /// <summary>
    /// 文字列配列作成
    /// </summary>
    /// <param name="grid">文字列配列に格納するグリッド</param>
    /// <param name="col">文字列を含む列</param>
    /// <returns>文字列配列</returns>
    private string[] getStrArray(DataGridView grid, int col)
    {
      // Trims each cell and drops null or blank ones. Example: " a ", "" and null give ["a"], and
      // no usable row gives null.
      List<string> valueList = new List<string>();
      for (int i = 0; i < grid.Rows.Count; i++) {
        string value = ((String)grid.Rows[i].Cells[col].Value);
        if (value != null) {
          value = value.Trim();
          if (value.Length > 0) {
            valueList.Add(value);
          }
        }
      }
      string[] valuesArray;
      if (valueList.Count > 0) {
        valuesArray = new string[valueList.Count];
        valueList.CopyTo(valuesArray);
      }
      else {
        valuesArray = null;
      }
      return valuesArray;
    }

    /// <summary>
    /// ドラッグドロップ対象として作用するようにする
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void MainForm_DragEnter(object sender, DragEventArgs e)
    {
      // Drops are refused while a download runs, because StartButton is disabled only then.
      if (!StartButton.Enabled) {
        return;
      }
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        string[] selectFiles
            = (string[])e.Data.GetData(DataFormats.FileDrop);
        // With several files the effect stays None, so the drop is refused.
        if (selectFiles.Length > 1) {
          return;
        }
        // Only a directory (save folder) or an internet shortcut file (URL) is accepted.
        if (Directory.Exists(selectFiles[0].Trim())
            || isINETShortcut(selectFiles[0].Trim())) {
          e.Effect = DragDropEffects.Copy;
        }
      }
      else if (e.Data.GetDataPresent("UniformResourceLocator")
               || e.Data.GetDataPresent("UniformResourceLocatorW")) {
        // URLs dragged from a browser come as these formats instead of files.
        e.Effect = DragDropEffects.Copy;
      }
    }

    /// <summary>
    /// エクスプローラから探したディレクトリか
    /// SetupXPのインターネット一時ファイルのショートカットを受け取ったら、
    /// URLを設定する
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void MainForm_DragDrop(object sender, DragEventArgs e)
    {
      if (!StartButton.Enabled) {
        return;
      }
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        string[] selectFiles
            = (string[])e.Data.GetData(DataFormats.FileDrop);
        // A directory becomes the save folder. The flag is set around the change so that the
        // handlers raised by it stay quiet.
        if (Directory.Exists(selectFiles[0])) {
          eventHandling = true;
          try {
            SaveDirectoryTextBox.Text = selectFiles[0].Trim();
            setStatus("保存ディレクトリ設定");
          }
          finally {
            eventHandling = false;
          }
        }
        else if (isINETShortcut(selectFiles[0])) {
          // Unlike the directory case the flag stays false, so this change raises
          // URLTextBox_TextChanged and may offer to apply a matching template.
          URLTextBox.Text = getURI(selectFiles[0].Trim());
          // ドロップイベントを閉じないと、ドラッグしたオブジェクトに
          // マウスが引っかかってコントロールが動かない現象が発生するので、
          // 念のためreturnで強制的にここで終わらせる
          return;
        }
      }
      else if (e.Data.GetDataPresent("UniformResourceLocator")
               || e.Data.GetDataPresent("UniformResourceLocatorW")) {
        // The URL text is taken from the Text format on the same drop data.
        string URLStr = e.Data.GetData(DataFormats.Text).ToString().Trim();
        URLTextBox.Text = URLStr;
      }
    }

    /// <summary>
    /// URLテキストボックスドラッグが重なったときの処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void URLTextBox_DragEnter(object sender, DragEventArgs e)
    {
      // The URL box takes only internet shortcut files, never directories.
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        string[] selectFiles
            = (string[])e.Data.GetData(DataFormats.FileDrop);
        if (isINETShortcut(selectFiles[0].Trim())) {
          e.Effect = DragDropEffects.Copy;
        }
      }
      else if (e.Data.GetDataPresent("UniformResourceLocator")
               || e.Data.GetDataPresent("UniformResourceLocatorW")) {
        e.Effect = DragDropEffects.Copy;
      }
    }

    /// <summary>
    /// URLテキストボックスドロップしたときの処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void URLTextBox_DragDrop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        string[] selectFiles
            = (string[])e.Data.GetData(DataFormats.FileDrop);
        // The shortcut's URL replaces the box text, which raises TextChanged and its template
        // prompt.
        if (isINETShortcut(selectFiles[0].Trim())) {
          URLTextBox.Text = getURI(selectFiles[0].Trim());
        }
      }
      else if (e.Data.GetDataPresent("UniformResourceLocator")
               || e.Data.GetDataPresent("UniformResourceLocatorW")) {
        // A browser URL drop is read from the Text format.
        string URLStr = e.Data.GetData(DataFormats.Text).ToString().Trim();
        URLTextBox.Text = URLStr;
      }
    }

    /// <summary>
    /// SetupXPのインターネット一時ファイルから探したファイルか
    /// </summary>
    /// <param name="path">ファイルパス</param>
    /// <returns>true:SetupXPのインターネット一時ファイルから探したファイル
    /// false:上記以外</returns>
    private bool isINETShortcut(string path)
    {
      // The extension check ignores case, so "a.url" and "A.URL" both pass.
      if (!Path.GetExtension(path).Equals(".URL",
                                          StringComparison.OrdinalIgnoreCase)) {
        // 拡張子が「.URL」以外
        return false;
      }

      // The file is read whole as UTF-8. It must have at least two lines, and the first must be
      // exactly "[InternetShortcut]".
      string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("UTF-8"));
      if (lines.Length < 2) {
        return false;
      }
      if (!lines[0].Equals("[InternetShortcut]")) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// ショートカットからURIを+貼り付けする
    /// </summary>
    /// <param name="path">ショートカットパス</param>
    private string getURI(string path)
    {
      string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("UTF-8"));
      return lines[1].Substring(4).Trim();
    }

    /// <summary>
    /// URLテキストの編集イベントが発生したときの処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void URLTextBox_TextChanged(object sender, EventArgs e)
    {
      // Runs only for user edits; changes made from code with the flag set are ignored here.
      if (!eventHandling) {
        eventHandling = true;
        try {
          setStatus("URL編集");
          // URLの文字列からテンプレートを取得する
          Settings settings = Settings.get();
          string message = "";
          // A URL matching no template falls back to the default template, and the prompt is
          // marked (デフォルト).
          int foundIndex = settings.getMatchedIndex(URLTextBox.Text.Trim());
          if (foundIndex < 0) {
            foundIndex = settings.getDefaultIndex();
            message = "(デフォルト)";
          }
          // Asks only when the found template differs from the current selection, so typing more
          // of the same URL does not ask again.
          if (foundIndex >= 0
              && foundIndex != SettingComboBox.SelectedIndex) {
            SiteTemplate template = settings.get(foundIndex);
            DialogResult result
                = MessageBox.Show("「"+template.getName()
                                  +"」の設定"+message+"を適用してもよろしいですか？",
                                  "テンプレート選択",
                                  MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes) {
              set(template, false);
              // This assignment raises SelectedIndexChanged, which does nothing because the flag
              // is still set, so the template is not loaded twice.
              SettingComboBox.SelectedIndex = foundIndex;
            }
          }
        }
        finally {
          eventHandling = false;
        }
      }
    }

    /// <summary>
    /// 貼り付けボタン押下時の処理
    /// クリップボードに値がある場合、URLテキストにその値を設定する
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void PasteButton_Click(object sender, EventArgs e)
    {
      // Only text clipboard content is used; the button is hidden in the designer.
      if (Clipboard.ContainsText()) {
        URLTextBox.Text = Clipboard.GetText().Trim();
      }
    }

    /// <summary>
    /// 保存ディレクトリテキストボックスドラッグが重なったときの処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void SaveDirectoryTextBox_DragEnter(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        string[] selectFiles
            = (string[])e.Data.GetData(DataFormats.FileDrop);
        // Exactly one existing directory is accepted as the save folder.
        if (selectFiles.Length == 1
            && Directory.Exists(selectFiles[0].Trim())) {
          e.Effect = DragDropEffects.Copy;
        }
      }
    }

    /// <summary>
    /// 保存ディレクトリテキストボックスドロップしたときの処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void SaveDirectoryTextBox_DragDrop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        string[] selectFiles
            = (string[])e.Data.GetData(DataFormats.FileDrop);
        // The flag is set around the change, as for drops on the form.
        if (Directory.Exists(selectFiles[0].Trim())) {
          eventHandling = true;
          try {
            SaveDirectoryTextBox.Text = selectFiles[0].Trim();
            setStatus("保存ディレクトリ設定");
          }
          finally {
            eventHandling = false;
          }
        }
      }
    }

    /// <summary>
    /// 除外文字列（終了）配列のドラッグして重なったときの処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void IgnoreStrEndGridView_DragEnter(object sender, DragEventArgs e)
    {
      // Any file drop is accepted here; the names are taken on drop.
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        e.Effect = DragDropEffects.Copy;
      }
    }

    /// <summary>
    /// 除外文字列（終了）配列に入力したものからドロップしたときの処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void IgnoreStrEndGridView_DragDrop(object sender, DragEventArgs e)
    {
      // Each dropped path adds its file name as a new row, e.g. "C:\a\b.jpg" adds "b.jpg".
      if (e.Data.GetDataPresent(DataFormats.FileDrop)
          && !eventHandling) {
        eventHandling = true;
        try {
          string[] selectFiles
              = (string[])e.Data.GetData(DataFormats.FileDrop);
          foreach (string path in selectFiles) {
            string name = Path.GetFileName(path).Trim();
            IgnoreStrEndGridView.Rows.Add(new object[] {name});
          }
        }
        finally {
          eventHandling = false;
        }
      }
    }

    /// <summary>
    /// 保存ディレクトリ参照ボタン押下時の処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void DirButton_Click(object sender, EventArgs e)
    {
      if (eventHandling == false) {
        eventHandling = true;
        try {
          // The dialog opens at the folder currently typed in the box.
          FolderBrowserDialog.SelectedPath = SaveDirectoryTextBox.Text.Trim();
          if (FolderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
            // Cancelling the dialog leaves the box and status unchanged.
            SaveDirectoryTextBox.Text = FolderBrowserDialog.SelectedPath.Trim();
            setStatus("保存ディレクトリ設定");
          }
        }
        finally {
          eventHandling = false;
        }
      }
    }

    /// <summary>
    /// 設定保存押下時の処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void SaveSettingButton_Click(object sender, EventArgs e)
    {
      if (eventHandling == false) {
        eventHandling = true;
        try {
          // The dialog is preset with the selected template name and the current URL.
          SettingNameAndURIDialog dialog
              = new SettingNameAndURIDialog(SettingComboBox.Text,
                                            URLTextBox.Text);
          DialogResult result = dialog.ShowDialog(this);
          if (result == DialogResult.OK) {
            string nameStr = dialog.getName();
            // SiteTemplate.checkName decides which names may be saved.
            bool validFlag = SiteTemplate.checkName(nameStr);
            if (!validFlag) {
              MessageBox.Show("その名前は使用できません。", "設定保存");
              return;
            }

            string uriStr = dialog.getURI();
            // Without a URI nothing is saved.
            if (uriStr == null || uriStr.Length == 0) {
              // テンプレート登録でなければ何もしない
              return;
            }

            Settings settings = Settings.get();

            // An existing name is overwritten only after a Yes answer; a new name creates a
            // template.
            SiteTemplate template = settings.get(nameStr);
            if (template != null) {
              DialogResult checkResult
                  = MessageBox.Show("その名前の設定は登録済みです。\n上書きしますか？",
                                    "設定保存", MessageBoxButtons.YesNo);
              if (checkResult != DialogResult.Yes) {
                return;
              }
            }
            else {
              // nullの場合は新規作成
              template = settings.create(nameStr);
            }
            get(template);
            // get() has already copied the URL box; the dialog's URI replaces it, so the template
            // keeps the URI given in the dialog.
            template.setURI(uriStr);

            settings.set(template);
            // Only when saving succeeds is the combo rebuilt and the saved name selected; the flag
            // keeps that selection from reloading the form.
            if (settings.save()) {
              setSettingComboBox(settings);
              SettingComboBox.SelectedIndex = settings.getIndex(nameStr);
            }
          }
        }
        finally {
          eventHandling = false;
        }
      }
    }

    /// <summary>
    /// テンプレートに入力値を格納する
    /// </summary>
    /// <param name="template">入力値を格納するテンプレート</param>
    private void get(SiteTemplate template)
    {
      // Copies the controls into the template, the counterpart of set().
      template.setURI(URLTextBox.Text.Trim());
      template.setDir(SaveDirectoryTextBox.Text.Trim());
      template.setEncoding(EncodingComboBox.Text.Trim());
      template.setTitleTag(TitleTagTextBox.Text.Trim());

      // An unparsable size leaves the template's old value. There is no fallback or swap here,
      // unlike getSiteSetting.
      try {
        template.setMinSize(long.Parse(MinSizeTextBox.Text.Trim()));
      }
      catch {
      }
      try {
        template.setMaxSize(long.Parse(MaxSizeTextBox.Text.Trim()));
      }
      catch {
      }

      // Built the same way as in getSiteSetting, so the new-row line adds an empty pair here too.
      string[,] tagAttr = new string[TagGridView.Rows.Count, Downloader.COLS];
      for (int i = 0; i < TagGridView.Rows.Count; i++) {
        string str = (string)TagGridView.Rows[i].Cells[Downloader.COL_TAG].Value;
        tagAttr[i, Downloader.COL_TAG] = (str != null) ? str.Trim() : "";
        str = (string)TagGridView.Rows[i].Cells[Downloader.COL_ATTR].Value;
        tagAttr[i, Downloader.COL_ATTR] = (str != null) ? str.Trim() : "";
      }
      template.setTagAttr(tagAttr);
      template.setSaveStrStart(getStrArray(SaveStrStartGridView, 0));
      template.setSaveStrEnd(getStrArray(SaveStrEndGridView, 0));
      template.setIgnoreStrStart(getStrArray(IgnoreStrStartGridView, 0));
      template.setIgnoreStrEnd(getStrArray(IgnoreStrEndGridView, 0));
    }

    /// <summary>
    /// 設定選択時の処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void SettingComboBox_SelectedIndexChanged(object sender,
                                                      EventArgs e)
    {
      if (!eventHandling) {
        eventHandling = true;
        try {
          // SelectedIndex is -1 when the list was rebuilt or nothing is selected; the finally
          // block still clears the flag.
          if (SettingComboBox.SelectedIndex < 0) {
            return;
          }
          Settings settings = Settings.get();
          // The combo order matches Settings, so the index selects the matching template. set(...,
          // false) keeps the URL typed by the user.
          SiteTemplate template = settings.get(SettingComboBox.SelectedIndex);
          set(template, false);
        }
        finally {
          eventHandling = false;
        }
      }
    }

    /// <summary>
    /// 設定ボタン押下時の処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void SettingButton_Click(object sender, EventArgs e)
    {
      int selectedIndex = SettingComboBox.SelectedIndex;
      // The name is remembered rather than the index, because SettingForm can add, delete or
      // reorder templates.
      string selectedValueStr = SettingComboBox.Text;
      // Modal: the list is rebuilt only after the settings window closes.
      new SettingForm(SettingComboBox.SelectedIndex).ShowDialog(this);
      Settings settings = Settings.get();
      setSettingComboBox(settings);
      int indexToBeSet;
      if (selectedValueStr != null && selectedValueStr.Length > 0) {
        // The old name's new position is looked up after the edit.
        indexToBeSet = settings.getIndex(selectedValueStr);
      }
      else {
        indexToBeSet = -1;
      }
      // The flag is not set in this handler, so this selection raises SelectedIndexChanged and
      // loads the template into the controls again.
      SettingComboBox.SelectedIndex = indexToBeSet;
    }

    /// <summary>
    /// テンプレートから入力値を設定する
    /// </summary>
    /// <param name="template">入力値を格納するテンプレート</param>
    /// <param name="updateURL">URL更新フラグ</param>
    private void set(SiteTemplate template, bool updateURL = true)
    {
      // URLはテンプレートに値がなければ、現在表示されている値をクリアしない
      string URLStr;
      // Order matters: clear() empties URLTextBox, so when the typed URL is kept it must be read
      // before clearing.
      if (updateURL) {
        clear();
        URLStr = template.getURI();
      }
      else {
        URLStr = URLTextBox.Text.Trim();
        clear();
      }
      // An empty URL leaves the box empty instead of writing "".
      if (URLStr.Length > 0) {
        URLTextBox.Text = URLStr;
      }

      SaveDirectoryTextBox.Text = template.getDir();
      EncodingComboBox.Text = template.getEncoding();
      TitleTagTextBox.Text = template.getTitleTag();
      // Sizes are written back as plain decimal text, which checkParams then accepts.
      MinSizeTextBox.Text = template.getMinSize().ToString();
      MaxSizeTextBox.Text = template.getMaxSize().ToString();
      for (int i = 0; i < template.getTagCount(); i++) {
        // Each template tag row is added with its tag and attribute, after clear() emptied the
        // grids.
        TagGridView.Rows.Add(template.getTagAttr(i));
      }
      for (int i = 0; i < template.getSaveStrStartCount(); i++) {
        SaveStrStartGridView.Rows.Add(new object[] {template.getSaveStrStart(i)});
      }
      for (int i = 0; i < template.getSaveStrEndCount(); i++) {
        SaveStrEndGridView.Rows.Add(new object[] {template.getSaveStrEnd(i)});
      }
      for (int i = 0; i < template.getIgnoreStrStartCount(); i++) {
        IgnoreStrStartGridView.Rows.Add(new object[] {template.getIgnoreStrStart(i)});
      }
      for (int i = 0; i < template.getIgnoreStrEndCount(); i++) {
        IgnoreStrEndGridView.Rows.Add(new object[] {template.getIgnoreStrEnd(i)});
      }
    }

    /// <summary>入力画面を初期化する</summary>
    private void clear()
    {
      // EncodingComboBox is not reset here, so its text stays until set() or the user changes it.
      URLTextBox.Text = "";
      SaveDirectoryTextBox.Text = "";
      TitleTagTextBox.Text = "";
      MinSizeTextBox.Text = "";
      MaxSizeTextBox.Text = "";
      TagGridView.Rows.Clear();
      SaveStrStartGridView.Rows.Clear();
      SaveStrEndGridView.Rows.Clear();
      IgnoreStrStartGridView.Rows.Clear();
      IgnoreStrEndGridView.Rows.Clear();
    }

    /// <summary>
    /// バージョン表記をクリックしたときの挙動
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void VersionLabel_Click(object sender, EventArgs e)
    {
      // Modal; the main window waits until it closes.
      new About().ShowDialog();
    }

    /// <summary>
    /// 結果ボタン押下時の処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void ResultButton_Click(object sender, EventArgs e)
    {
      if (resultListArray != null
          && resultListArray.Count > 0) {
        // The results window gets the shared list itself. The button is then set from the list's
        // count after the window closes.
        new ResultForm(resultListArray).ShowDialog();
        ResultButton.Enabled = resultListArray.Count > 0;
      }
    }

    /// <summary>
    /// 一括一覧ボタン押下時の処理
    /// </summary>
    /// <param name="sender">イベント発生元</param>
    /// <param name="e">イベント引数</param>
    private void ReserveButton_Click(object sender, EventArgs e)
    {
      if (reserveForm == null) {
        reserveForm = new ReserveForm();
      }
      // Each click toggles the same window between shown and hidden, owned by this form.
      if (reserveForm.Visible) {
        reserveForm.Hide();
      }
      else {
        reserveForm.Show(this);
      }
    }

    /// <summary>
    /// 一括一覧画面を取得する
    /// </summary>
    /// <returns>一括一覧画面</returns>
    public ReserveForm getReserveForm()
    {
      return reserveForm;
    }

    /// <summary>
    /// ステータスを変更する
    /// </summary>
    /// <param name="statusStr"></param>
    public void setStatus(string statusStr)
    {
      // 別スレッドから表示を更新する場合、Invokeメソッドで
      // メインスレッド側に制御を戻してから表示更新
      if (this.InvokeRequired) {
        // Called from another thread, the update is run on the UI thread through Invoke, which
        // waits for it.
        StringParamDelegate delegateObj
            = new StringParamDelegate(executeSetStatus);
        this.Invoke(delegateObj, statusStr);
      }
      else {
        executeSetStatus(statusStr);
      }

      // Logged on the calling thread. DoEvents lets the window repaint and handle input during the
      // synchronous download, which is why the handlers check the flag.
      Log.write(TraceEventType.Information, 0, statusStr);
      Application.DoEvents();
    }

    private void executeSetStatus(string statusStr)
    {
      // ここに表示更新処理を記述する
      StatusTextBox.Text = statusStr.Trim();
      // Update repaints the box at once, before the download goes on.
      StatusTextBox.Update();
    }

    private delegate void StringParamDelegate(string msg);

    /// <summary>
    /// 処理中状態
    /// </summary>
    /// <param name="enabled">true：待機中
    /// false：処理中</param>
    private void enableControls(bool enabled)
    {
      // 別スレッドから表示を更新する場合、Invokeメソッドで
      // メインスレッド側に制御を戻してから表示更新
      if (this.InvokeRequired) {
        // Same marshalling as setStatus, with the bool passed through Invoke's argument array.
        BoolParamDelegate delegateObj
            = new BoolParamDelegate(executeEnableControls);
        this.Invoke(delegateObj, new Object[] {enabled});
      }
      else {
        executeEnableControls(enabled);
      }
    }

    private void executeEnableControls(bool enabled)
    {
      // ここに表示更新処理を記述する
      URLTextBox.Enabled = enabled;
      PasteButton.Enabled = enabled;
      EncodingComboBox.Enabled = enabled;
      TitleTagTextBox.Enabled = enabled;
      MinSizeTextBox.Enabled = enabled;
      MaxSizeTextBox.Enabled = enabled;
      TagGridView.Enabled = enabled;
      SaveStrStartGridView.Enabled = enabled;
      SaveStrEndGridView.Enabled = enabled;
      IgnoreStrStartGridView.Enabled = enabled;
      IgnoreStrEndGridView.Enabled = enabled;
      SaveDirectoryTextBox.Enabled = enabled;
      DirButton.Enabled = enabled;
      SaveSettingButton.Enabled = enabled;
      SettingComboBox.Enabled = enabled;
      SettingButton.Enabled = enabled;
      StartButton.Enabled = enabled;
      CloseButton.Enabled = enabled;
      ReserveButton.Enabled = enabled;
      // The results button comes back only if results exist, so a finished run without results
      // leaves it disabled.
      ResultButton.Enabled = enabled && resultListArray.Count > 0;
    }

    private delegate void BoolParamDelegate(bool enable);

    private void setResultButtonEnabled(bool enable)
    {
      // 別スレッドから表示を更新する場合、Invokeメソッドで
      // メインスレッド側に制御を戻してから表示更新
      if (this.InvokeRequired) {
        // Called right after a download stores a result; enableControls in finally sets the final
        // state.
        BoolParamDelegate delegateObj
            = new BoolParamDelegate(executeSetResultButtonEnabled);
        this.Invoke(delegateObj, new Object[] {enable});
      }
      else {
        executeSetResultButtonEnabled(enable);
      }
    }

    private void executeSetResultButtonEnabled(bool enable)
    {
      ResultButton.Enabled = enable;
    }

    private void focusStartButton()
    {
      // 別スレッドから表示を更新する場合、Invokeメソッドで
      // メインスレッド側に制御を戻してから表示更新
      if (this.InvokeRequired) {
        NoParamDelegate delegateObj
            = new NoParamDelegate(executeFocusStartButton);
        // Focus is moved on the UI thread, so Enter (AcceptButton) starts the next run.
        this.Invoke(delegateObj);
      }
      else {
        executeFocusStartButton();
      }
    }

    private void executeFocusStartButton()
    {
      StartButton.Focus();
    }

    private delegate void NoParamDelegate();
  }
}
