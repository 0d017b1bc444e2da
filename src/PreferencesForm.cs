/*
 * Hosts six settings pages as child forms in one dialog. It loads them from userPreferences on
 * Load and writes them back into that object when the dialog closes with any result but Cancel.
 * The page list box and formList share indices, and ValidatePreferences and
 * RestoreDefaultButton_Click switch on the same index. Page 1 edits
 * userPreferences.mySelectionData directly, with currentMySelectionSelectedIndex tracking which
 * list the list view shows so its check marks can be saved before a rebuild. Viability checks and
 * speed measurements run asynchronously, locking other controls until they end or are aborted
 * through a shared cancellation token source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SylaFen
{
    public partial class PreferencesForm : Form
    {
        /// <summary>
        /// Created in PreferencesForm_Load and null until then.
        /// </summary>
        public FileInputForm fileInputForm;
        public LyricsSearchEngineForm lyricsSearchEngineForm;
        public LyricsSearchSettingForm lyricsSearchSettingForm;
        public SupplementaryInformationForm supplementaryInformationForm;
        public LyricsOutputForm lyricsOutputForm;
        public MiscellaneouSettingForm miscellaneouSettingForm;

        /// <summary>
        /// Pages in list box order: entry n here is shown when item n of preferencesPageListBox is
        /// selected.
        /// </summary>
        List<Form> formList = new List<Form>();

        /// <summary>
        /// Settings edited by this dialog. The caller must assign it before the form loads, since
        /// Load reads it and the handlers write into it.
        /// </summary>
        public Preferences userPreferences;
        /// <summary>
        /// Defaults initialized on Load, from which the restore-default button refills the page on
        /// screen.
        /// </summary>
        Preferences defaultPreferences = new Preferences();

        /// <summary>
        /// Source for the running check or measurement. AbortButton_Click cancels it, and it is
        /// disposed and set to null once the awaited run returns.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Set while a run is in progress. EnableControls locks the dialog while either this flag
        /// or the next one is true.
        /// </summary>
        private bool runningCheckViability;
        private bool runningResponseSpeedMeasurement;
        /// <summary>
        /// Index of the my-selection list the list view currently shows, or -1 when no list's check
        /// marks should be saved before the view is rebuilt.
        /// </summary>
        int currentMySelectionSelectedIndex = -1;
        /// <summary>
        /// Page on screen, or -1 before the first page is shown, so that no page is validated on
        /// the first selection.
        /// </summary>
        int currentPageSelectedIndex = -1;

        public PreferencesForm()
        {
            InitializeComponent();
        }

        private void PreferencesForm_Load(object sender, EventArgs e)
        {
            // The reload handler repeats NormalizeMySelectionData on the defaults, so the lists
            // copied on restore stay in step with userPreferences.
            defaultPreferences.Initialize();
            defaultPreferences.NormalizeMySelectionData();

            // Order matters from here on: the pages must exist before a page is selected, the list
            // box handlers must be attached before a selection is set, and the encoding combo
            // boxes must be filled before any SelectedIndex is assigned to them.
            formList.Add(fileInputForm = new FileInputForm());
            formList.Add(lyricsSearchEngineForm = new LyricsSearchEngineForm());
            formList.Add(lyricsSearchSettingForm = new LyricsSearchSettingForm());
            formList.Add(supplementaryInformationForm = new SupplementaryInformationForm());
            formList.Add(lyricsOutputForm = new LyricsOutputForm());
            formList.Add(miscellaneouSettingForm = new MiscellaneouSettingForm());
            formList.ForEach(f =>
            {
                f.TopLevel = false;
                // Pages sit to the right of the page list, which starts at x 12 and is 100 wide,
                // so x 118 leaves a 6 pixel gap.
                f.Location = new System.Drawing.Point(118, 12);
                Controls.Add(f);
            });
            // Raises PreferencesPagesListBox_SelectedIndexChanged. Because
            // currentPageSelectedIndex is still -1, it skips validation and shows the first page.
            preferencesPageListBox.SelectedIndex = 0;

            // These controls live on the engine page, but their handlers are defined here because
            // they read and change userPreferences and the other pages.
            lyricsSearchEngineForm.mySelectionListBox.SelectedIndexChanged += MySelectionListBox_SelectedIndexChanged;
            lyricsSearchEngineForm.renameMySelectionButton.Click += RenameMySelectionButton_Click;
            lyricsSearchEngineForm.reloadLyricsSearchEngineButton.Click += ReloadLyricsSearchEngineButton_Click;

            lyricsSearchEngineForm.upLyricsSearchEngineButton.Click += UpLyricsSearchEngineButton_Click;
            lyricsSearchEngineForm.downLyricsSearchEngineButton.Click += DownLyricsSearchEngineButton_Click;

            lyricsSearchEngineForm.checkViabilityButton.Click += CheckViabilityButton_Click;
            lyricsSearchEngineForm.measureResponseSpeedButton.Click += MeasureResponseSpeedButton_Click;
            lyricsSearchEngineForm.abortButton.Click += AbortButton_Click;

            // The saving combo gets no 自動 entry, which shifts its indices by one compared with the
            // other two; see PrepareLyricsOutputForm.
            PrepareFileEncordingComboBox(fileInputForm.cueEncodingComboBox, true);
            PrepareFileEncordingComboBox(lyricsOutputForm.savingLyricsEncodingComboBox, false);
            PrepareFileEncordingComboBox(lyricsOutputForm.loadingLyricsEncodingComboBox, true);

            // Each Prepare method only copies values into controls; nothing is written back until
            // the dialog closes.
            PrepareFileInputForm(userPreferences);
            PrepareLyricsSearchEngineForm(userPreferences);
            PrepareSearchSettingForm(userPreferences);
            PrepareSupplementaryInformationForm(userPreferences);
            PrepareLyricsOutputForm(userPreferences);
            PrepareMiscellaneousSettingForm(userPreferences);

        }

        /// <summary>
        /// Item 0 is the fixed 全て entry, so list box index i maps to mySelectionName[i - 1] and to
        /// mySelectionData[i].
        /// </summary>
        private void PrepareLyricsSearchEngineForm(Preferences preferences)
        {
            lyricsSearchEngineForm.mySelectionListBox.Items.Clear();
            lyricsSearchEngineForm.mySelectionListBox.Items.Add("全て");
            lyricsSearchEngineForm.mySelectionListBox.Items.AddRange(preferences.mySelectionName);
            // Raises MySelectionListBox_SelectedIndexChanged, which fills the engine list view
            // from mySelectionData[0].
            lyricsSearchEngineForm.mySelectionListBox.SelectedIndex = 0;
        }

        private void PrepareMiscellaneousSettingForm(Preferences preferences)
        {
            miscellaneouSettingForm.usingTls10CheckBox.Checked = preferences.usingTls10;
            // Numbers are shown as plain text and parsed back with int.TryParse on close.
            miscellaneouSettingForm.connectionLimitTextBox.Text = preferences.connectionLimit.ToString();
            miscellaneouSettingForm.timeOutTextBox.Text = preferences.timeOut.ToString();
            miscellaneouSettingForm.titleForViabilityTextBox.Text = preferences.titleForViability;
        }

        private void PrepareLyricsOutputForm(Preferences preferences)
        {
            lyricsOutputForm.lyricsSaveFolderTextBox.Text = preferences.lyricsSaveFolder;
            lyricsOutputForm.musicLyricsFileNameTextBox.Text = preferences.musicLyricsFileName;
            lyricsOutputForm.cueLyricsFileNameTextBox.Text = preferences.cueLyricsFileName;
            lyricsOutputForm.lyricsFileFormatTextBox.Text = preferences.lyricsFileFormat;
            // The saving combo lacks the 自動 item, so enum value v sits at index v - 1. For
            // example, value 2 is index 1 (UTF-8) in the saving combo, but index 2 (also UTF-8) in
            // the loading combo.
            lyricsOutputForm.savingLyricsEncodingComboBox.SelectedIndex = (int)preferences.savingLyricsEncoding - 1;
            lyricsOutputForm.loadingLyricsEncodingComboBox.SelectedIndex = (int)preferences.loadingLyricsEncoding;
            lyricsOutputForm.expandingRepetitionCheckBox.Checked = preferences.expandingRepetition;
            lyricsOutputForm.repeatSignsTextBox.Text = preferences.repeatSigns;
        }

        private void PrepareSupplementaryInformationForm(Preferences preferences)
        {
            supplementaryInformationForm.titleSupplementarInformationTextBox.Text = preferences.titleSupplementarInformation;
            supplementaryInformationForm.artistSupplementarInformationTextBox.Text = preferences.artistSupplementarInformation;
            supplementaryInformationForm.supplementarInformationKeywordTextBox.Text = preferences.supplementarInformationKeyword;

            // Each Cutting value is used directly as a combo index, so the combo items must follow
            // the enum's order.
            supplementaryInformationForm.titleCuttingComboBox.SelectedIndex = (int)preferences.titleCutting;
            supplementaryInformationForm.artistCuttingComboBox.SelectedIndex = (int)preferences.artistCutting;
            supplementaryInformationForm.titleCuttingAgainComboBox.SelectedIndex = (int)preferences.titleCuttingAgain;
            supplementaryInformationForm.buttonTitleCuttingComboBox.SelectedIndex = (int)preferences.buttonTitleCutting;
            supplementaryInformationForm.buttonArtistCuttingComboBox.SelectedIndex = (int)preferences.buttonArtistCutting;
        }

        private void PrepareSearchSettingForm(Preferences preferences)
        {
            lyricsSearchSettingForm.maxPageTextBox.Text = preferences.searchMaxPage.ToString();
            lyricsSearchSettingForm.autoModeAutoRequestCheckBox.Checked = preferences.autoModeAutoRequest;
            lyricsSearchSettingForm.autoModeAutoSavingCheckBox.Checked = preferences.autoModeAutoSaving;
            lyricsSearchSettingForm.candidateSearchAutoRequestCheckBox.Checked = preferences.candidateSearchAutoRequest;
            lyricsSearchSettingForm.candidateSearchAutoSavingCheckBox.Checked = preferences.candidateSearchAutoSaving;
            lyricsSearchSettingForm.autoModeThreadCountTextBox.Text = preferences.autoModeThreadCount.ToString();
            lyricsSearchSettingForm.candidateSearchThreadCountTextBox.Text = preferences.candidateSearchThreadCount.ToString();
            lyricsSearchSettingForm.requestIntervalTextBox.Text = preferences.RequestInterval.ToString();
            lyricsSearchSettingForm.randomLyrincsSearchEngineCheckBox.Checked = preferences.randomLyrincsSearchEngine;
            lyricsSearchSettingForm.removedSymbolTextBox.Text = preferences.removedSymbol;
        }

        private void PrepareFileInputForm(Preferences preferences)
        {
            fileInputForm.musicExtensionTextBox.Text = preferences.musicExtension;
            fileInputForm.extensionFilteringCheckBox.Checked = preferences.extensionFiltering;
            fileInputForm.readingSubfolderCheckBox.Checked = preferences.readingSubfolder;
            fileInputForm.notReadingWithCueCheckBox.Checked = preferences.notReadingWithCue;
            // This combo starts with 自動, so the enum value equals the index.
            fileInputForm.cueEncodingComboBox.SelectedIndex = (int)preferences.cueEncoding;
        }

        /// <summary>
        /// Validates only the page on screen, since the other pages were checked when the user left
        /// them. It then copies every control back into userPreferences. Page 1 is stored by
        /// calling MySelectionListBox_SelectedIndexChanged with null arguments, which saves the
        /// list view's check marks into the list being shown.
        /// </summary>
        private void PreferencesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel writes nothing back here. Edits that handlers already made directly to
            // userPreferences, such as reordering, renaming or restoring page 1, remain.
            if (DialogResult == DialogResult.Cancel) {
                return;
            }

            string message = "";
            message = ValidatePreferences(message, preferencesPageListBox.SelectedIndex);
            if (message.Length > 0) {
                MessageBox.Show(message, "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting e.Cancel keeps the dialog open so the user can correct the input.
                e.Cancel = true;
                return;
            }

            // ファイル入力
            userPreferences.musicExtension = fileInputForm.musicExtensionTextBox.Text;
            userPreferences.extensionFiltering = fileInputForm.extensionFilteringCheckBox.Checked;
            userPreferences.readingSubfolder = fileInputForm.readingSubfolderCheckBox.Checked;
            userPreferences.notReadingWithCue = fileInputForm.notReadingWithCueCheckBox.Checked;
            userPreferences.cueEncoding = (Preferences.FileEncoding)fileInputForm.cueEncodingComboBox.SelectedIndex;

            // 歌詞検索エンジン
            MySelectionListBox_SelectedIndexChanged(null, null);

            // 検索設定
            int.TryParse(lyricsSearchSettingForm.maxPageTextBox.Text, out userPreferences.searchMaxPage);
            userPreferences.autoModeAutoRequest = lyricsSearchSettingForm.autoModeAutoRequestCheckBox.Checked;
            userPreferences.autoModeAutoSaving = lyricsSearchSettingForm.autoModeAutoSavingCheckBox.Checked;
            userPreferences.candidateSearchAutoRequest = lyricsSearchSettingForm.candidateSearchAutoRequestCheckBox.Checked;
            userPreferences.candidateSearchAutoSaving = lyricsSearchSettingForm.candidateSearchAutoSavingCheckBox.Checked;
            // int.TryParse sets the field to 0 when parsing fails; the page validation is what
            // rejects unparsable text on pages that were checked.
            int.TryParse(lyricsSearchSettingForm.autoModeThreadCountTextBox.Text, out userPreferences.autoModeThreadCount);
            int.TryParse(lyricsSearchSettingForm.candidateSearchThreadCountTextBox.Text, out userPreferences.candidateSearchThreadCount);
            // A local is used because RequestInterval is a property, and a property cannot be
            // passed as an out argument.
            int.TryParse(lyricsSearchSettingForm.requestIntervalTextBox.Text, out int val);
            userPreferences.RequestInterval = val;
            userPreferences.randomLyrincsSearchEngine = lyricsSearchSettingForm.randomLyrincsSearchEngineCheckBox.Checked;
            userPreferences.removedSymbol = lyricsSearchSettingForm.removedSymbolTextBox.Text;

            // 付帯情報
            userPreferences.titleSupplementarInformation = supplementaryInformationForm.titleSupplementarInformationTextBox.Text;
            userPreferences.artistSupplementarInformation = supplementaryInformationForm.artistSupplementarInformationTextBox.Text;
            userPreferences.supplementarInformationKeyword = supplementaryInformationForm.supplementarInformationKeywordTextBox.Text;
            userPreferences.titleCutting = (Preferences.Cutting)supplementaryInformationForm.titleCuttingComboBox.SelectedIndex;
            userPreferences.artistCutting = (Preferences.Cutting)supplementaryInformationForm.artistCuttingComboBox.SelectedIndex;
            userPreferences.titleCuttingAgain = (Preferences.Cutting)supplementaryInformationForm.titleCuttingAgainComboBox.SelectedIndex;
            userPreferences.buttonTitleCutting = (Preferences.Cutting)supplementaryInformationForm.buttonTitleCuttingComboBox.SelectedIndex;
            userPreferences.buttonArtistCutting = (Preferences.Cutting)supplementaryInformationForm.buttonArtistCuttingComboBox.SelectedIndex;

            // 歌詞出力
            userPreferences.lyricsSaveFolder = lyricsOutputForm.lyricsSaveFolderTextBox.Text;
            userPreferences.musicLyricsFileName = lyricsOutputForm.musicLyricsFileNameTextBox.Text;
            userPreferences.cueLyricsFileName = lyricsOutputForm.cueLyricsFileNameTextBox.Text;
            userPreferences.lyricsFileFormat = lyricsOutputForm.lyricsFileFormatTextBox.Text;
            // Undoes the one-item shift of the saving combo: index 1 becomes enum value 2.
            userPreferences.savingLyricsEncoding = (Preferences.FileEncoding)(lyricsOutputForm.savingLyricsEncodingComboBox.SelectedIndex + 1);
            userPreferences.loadingLyricsEncoding = (Preferences.FileEncoding)lyricsOutputForm.loadingLyricsEncodingComboBox.SelectedIndex;
            userPreferences.expandingRepetition = lyricsOutputForm.expandingRepetitionCheckBox.Checked;
            userPreferences.repeatSigns = lyricsOutputForm.repeatSignsTextBox.Text;

            // その他
            userPreferences.usingTls10 = miscellaneouSettingForm.usingTls10CheckBox.Checked;
            int.TryParse(miscellaneouSettingForm.connectionLimitTextBox.Text, out userPreferences.connectionLimit);
            int.TryParse(miscellaneouSettingForm.timeOutTextBox.Text, out userPreferences.timeOut);
            userPreferences.titleForViability = miscellaneouSettingForm.titleForViabilityTextBox.Text;
        }

        /// <summary>
        /// Validates the page being left before switching. On failure it selects that page again
        /// and shows the errors.
        /// </summary>
        private void PreferencesPagesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // プリファレンスページが不正な選択状態なら何もしない。
            if (preferencesPageListBox.SelectedIndex < 0) {
                return;
            }

            // Skipped on the first selection and when the index did not change.
            if (currentPageSelectedIndex != -1 && preferencesPageListBox.SelectedIndex != currentPageSelectedIndex) {
                string validateMessage = "";
                validateMessage = ValidatePreferences(validateMessage, currentPageSelectedIndex);
                if (validateMessage.Length > 0) {
                    // This assignment re-enters the handler. In the nested call the index equals
                    // currentPageSelectedIndex, so it skips validation and shows the old page
                    // again; the message is shown afterwards.
                    preferencesPageListBox.SelectedIndex = currentPageSelectedIndex;
                    MessageBox.Show(validateMessage, "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // 前面に出してるフォームを隠し…
            formList.ForEach(f => f.Hide());
            // 新しく前面に出すフォームを表示する。
            formList[preferencesPageListBox.SelectedIndex].Show();
            // Recorded last, so a rejected switch leaves it at the old page.
            currentPageSelectedIndex = preferencesPageListBox.SelectedIndex;
        }

        /// <summary>
        /// Appends one line per problem for the given page index and returns the combined text; an
        /// empty result means the page is valid. Pages 0 and 1 have no checks, so for them the
        /// message comes back unchanged.
        /// </summary>
        private string ValidatePreferences(string message, int page)
        {
            bool valid = true;
            switch (page) {
                case 2: //'検索設定
                    message = ValidateTextBoxInt(message, lyricsSearchSettingForm.maxPageTextBox, 1, "最大読み込みページ数");
                    message = ValidateTextBoxInt(message, lyricsSearchSettingForm.autoModeThreadCountTextBox, 1, "自動モードスレッド数");
                    message = ValidateTextBoxInt(message, lyricsSearchSettingForm.candidateSearchThreadCountTextBox, 1, "候補検索スレッド数");
                    // The request interval must be at least 1000, while the other counts here need
                    // only 1.
                    message = ValidateTextBoxInt(message, lyricsSearchSettingForm.requestIntervalTextBox, 1000, "一つの歌詞検索エンジンへのHTTPリクエスト間隔");
                    message = SylaFen.CheckRegex(message, lyricsSearchSettingForm.removedSymbolTextBox.Text, "マッチレベル判定時に除去する記号", ref valid);
                    break;

                case 3: //'付帯情報
                    message = SylaFen.CheckRegex(message, supplementaryInformationForm.titleSupplementarInformationTextBox.Text, "タイトル付帯情報", ref valid);
                    message = SylaFen.CheckRegex(message, supplementaryInformationForm.artistSupplementarInformationTextBox.Text, "アーティスト付帯情報", ref valid);
                    message = SylaFen.CheckRegex(message, supplementaryInformationForm.supplementarInformationKeywordTextBox.Text, "付帯情報キーワード", ref valid);
                    break;

                case 4: //'歌詞出力
                    message = SylaFen.CheckRegex(message, lyricsOutputForm.repeatSignsTextBox.Text, "くり返しを展開する", ref valid);
                    break;

                case 5: // 'その他
                    message = ValidateTextBoxInt(message, miscellaneouSettingForm.timeOutTextBox, 1, "HTTPリクエストのタイムアウト");
                    message = ValidateTextBoxInt(message, miscellaneouSettingForm.connectionLimitTextBox, 1, "HTTP最大同時接続数");
                    break;
            }
            return message;
        }

        /// <summary>
        /// Fails when the text is not an integer or is below min. For example, "0" or empty text
        /// with min 1 appends the field name, then は1以上を指定して下さい and a line break.
        /// </summary>
        private string ValidateTextBoxInt(string message, TextBox textBox, int min, string msg)
        {
            if (!int.TryParse(textBox.Text, out int n) || n < min) {
                message += msg + "は" + min + "以上を指定して下さい\r\n";
            }
            return message;
        }

        /// <summary>
        /// With auto true the list starts with 自動 at index 0, which moves the five encodings to
        /// indices 1 to 5. With auto false they occupy indices 0 to 4.
        /// </summary>
        private void PrepareFileEncordingComboBox(ComboBox comboBox, bool auto)
        {
            if (auto) {
                comboBox.Items.Add("自動");
            }
            comboBox.Items.AddRange(new string[] { "Shift-JIS", "UTF-8", "UTF-8(BOM)", "UTF-16", "UTF-16(BOM)" });
        }


        /// <summary>
        /// マイ選択リストボックスの選択が変更された場合に呼ばれるハンドラメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MySelectionListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also called with null arguments to save the list view's check marks without changing
            // the selection. In that case the save step and the rebuild both use the same index.
            int mySelectionListBoxSelectedIndex = lyricsSearchEngineForm.mySelectionListBox.SelectedIndex;

            // マイ選択リストボックスが不正な選択状態なら何もしない。
            if (mySelectionListBoxSelectedIndex < 0) {
                return;
            }

            // マイ選択リストボックスが未選択でなければ歌詞サイト選択順リストを保存
            if (currentMySelectionSelectedIndex >= 0) {
                // List view rows are in the same order as the stored list, so row i's check mark
                // belongs to entry i. This save must run before Items.Clear below.
                for (int i = 0; i < lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.Count; i++) {
                    userPreferences.mySelectionData[currentMySelectionSelectedIndex][i].enabled = lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items[i].Checked;
                }
            }

            lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.Clear();

            // Each row shows the entry's name and enabled flag, then the engine's comment,
            // viability symbol, response speed and score to two decimals, looked up by
            // lyricsSearchEngineIndex.
            userPreferences.mySelectionData[mySelectionListBoxSelectedIndex].ForEach(d =>
            {
                var item = lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.Add(d.name);
                item.Checked = d.enabled;
                item.SubItems.Add(SylaFen.lyricsSearchEngineList[d.lyricsSearchEngineIndex].comment);
                item.SubItems.Add(LyricsSearchEngineAbility.viabilitySymbol[(int)SylaFen.lyricsSearchEngineList[d.lyricsSearchEngineIndex].ability.viable]);
                item.SubItems.Add(SylaFen.lyricsSearchEngineList[d.lyricsSearchEngineIndex].ability.responseSpeed.ToString());
                item.SubItems.Add(SylaFen.lyricsSearchEngineList[d.lyricsSearchEngineIndex].ability.score.ToString("0.00"));
            });

            // マイ選択名の変更ボタンの活性制御
            if (mySelectionListBoxSelectedIndex >= 1) {
                // Item 0, 全て, has no entry in mySelectionName, so it cannot be renamed.
                lyricsSearchEngineForm.renameMySelectionButton.Enabled = true;
            }
            else {
                lyricsSearchEngineForm.renameMySelectionButton.Enabled = false;
            }

            // Recorded so the next change or flush saves into this list.
            currentMySelectionSelectedIndex = mySelectionListBoxSelectedIndex;
        }

        //'リストボックス順位繰り上げ・繰り下げボタン
        /// <summary>
        /// [上へ]ボタンクリック時のメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpLyricsSearchEngineButton_Click(object sender,
                                                      EventArgs e)
        {
            // 作業選択していない場合はリターン
            if (lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedItems.Count == 0) {
                return;
            }

            // 先頭が選択されている場合はリターン
            if (lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices[0] == 0) {
                return;
            }

            // List view rows and mySelectionData entries are moved together so that row i keeps
            // matching entry i.
            lyricsSearchEngineForm.lyricsSearchEngineOrderListView.BeginUpdate();

            // 1つ上の人に抜かされ方
            foreach (int selectedIndex in lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices) {
                // Selected indices are visited in ascending order, so each item moves up past the
                // unselected item above it; for example, selected rows 2 and 3 become rows 1 and
                // 2.
                var item = lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items[selectedIndex];
                lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.RemoveAt(selectedIndex);
                lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.Insert(selectedIndex - 1, item);

                var mySelectionItem = userPreferences.mySelectionData[currentMySelectionSelectedIndex][selectedIndex];
                userPreferences.mySelectionData[currentMySelectionSelectedIndex].RemoveAt(selectedIndex);
                userPreferences.mySelectionData[currentMySelectionSelectedIndex].Insert(selectedIndex - 1, mySelectionItem);
            }

            lyricsSearchEngineForm.lyricsSearchEngineOrderListView.EndUpdate();
        }

        /// <summary>
        /// [下へ]ボタンクリック時のイベントハンドラメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLyricsSearchEngineButton_Click(object sender,
                                                        EventArgs e)
        {
            // 作業選択していない場合はリターン
            if (lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedItems.Count == 0) {
                return;
            }

            // 末尾の作業が選択されている場合はリターン
            if (lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices[lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices.Count - 1]
            == lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.Count - 1) {
                return;
            }

            // 下から見ていって1つ下の人と交換 
            for (int i = lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices.Count - 1; i >= 0; i--) {
                // Visited from the last selected index down, so moving one item does not push an
                // earlier selected one; with four rows, selected rows 1 and 2 become rows 2 and 3.
                int selectedIndex = lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices[i];

                var item = lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items[selectedIndex];
                lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.RemoveAt(selectedIndex);
                lyricsSearchEngineForm.lyricsSearchEngineOrderListView.Items.Insert(selectedIndex + 1, item);

                var mySelectionItem = userPreferences.mySelectionData[currentMySelectionSelectedIndex][selectedIndex];
                userPreferences.mySelectionData[currentMySelectionSelectedIndex].RemoveAt(selectedIndex);
                userPreferences.mySelectionData[currentMySelectionSelectedIndex].Insert(selectedIndex + 1, mySelectionItem);
            }
        }

        /// <summary>
        /// マイ選択名の「名前を変更」ボタンのクリック時のメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenameMySelectionButton_Click(object sender,
                                                   EventArgs e)
        {
            var form = new TextInputForm();
            // List box index i maps to mySelectionName[i - 1]. The selection handler disables this
            // button while item 0 is selected.
            form.TextInputTextBox.Text = userPreferences.mySelectionName[lyricsSearchEngineForm.mySelectionListBox.SelectedIndex - 1];

            if (form.ShowDialog() == DialogResult.OK) {
                userPreferences.mySelectionName[lyricsSearchEngineForm.mySelectionListBox.SelectedIndex - 1] = form.TextInputTextBox.Text;
                // Writing to Items replaces the text shown at the selected position, keeping the
                // list box in step with the stored name.
                lyricsSearchEngineForm.mySelectionListBox.Items[lyricsSearchEngineForm.mySelectionListBox.SelectedIndex] = form.TextInputTextBox.Text;
            }
        }

        /// <summary>
        /// 「ディレクトリから再読み込み」ボタンのクリック時のメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReloadLyricsSearchEngineButton_Click(object sender,
                                                          EventArgs e)
        {
            // １つ以上歌詞サイトが読み込まれている場合は確認する。
            if (SylaFen.lyricsTargetList.Count > 0) {
                // Asked only when the main screen has targets, since the reload clears them.
                if (MessageBox.Show("再読み込みを実行するとメイン画面の対象一覧リストがクリアされます。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    return;
                }
            }

            // 歌詞サイト一覧をクリアする。
            SylaFen.ClearLyricsTarget();
            // 歌詞サイトプロトタイプファイルを検索する。
            SylaFen.ReadLyricsSearchEnginesFromFolder();

            // 歌詞サイトプロトタイプリストが更新されたのでプリファレンスの歌詞サイト選択リストを正規化する。
            SylaFen.preferences.NormalizeMySelectionData();
            // ユーザープリファレンスの歌詞サイト選択リストを同様に正規化する。
            userPreferences.NormalizeMySelectionData();
            // 「デフォルトに戻す」が写すリストも同様に正規化する。
            defaultPreferences.NormalizeMySelectionData();
            // 検索が読み込み直した歌詞検索エンジンを使うように、利用可能歌詞検索エンジンのインデックスを作り直す。
            SylaFen.CreateEnabledLyricsSearchEngineIndecies();

            // 選択リストを初期化して選択状態にして画面を更新する。
            // 別の選択状態にしてから変更で画面も更新する。
            currentMySelectionSelectedIndex = -1;
            // currentMySelectionSelectedIndex is set to -1 above so the old check marks are not
            // written into the renormalized lists, whose entries may have changed. Switching to -1
            // and then 0 raises the change event even when item 0 was already selected; the call
            // for -1 returns early.
            lyricsSearchEngineForm.mySelectionListBox.SelectedIndex = -1;
            lyricsSearchEngineForm.mySelectionListBox.SelectedIndex = 0;

            SylaFen.ValidateSearchEngines();
        }

        /// <summary>
        /// [デフォルトに戻す]ボタンクリック時のイベントハンドラメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RestoreDefaultButton_Click(object sender, EventArgs e)
        {
            // Only the page on screen is reset. Every page except 1 just refills its controls, so
            // nothing reaches userPreferences until the dialog closes with OK.
            if (MessageBox.Show("このページの設定をデフォルトに戻します。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                return;
            }

            switch (preferencesPageListBox.SelectedIndex) {
                case 0: //ファイル入力
                    PrepareFileInputForm(defaultPreferences);
                    break;

                case 1: //歌詞サイト選択
                    // Set to -1 first so the rebuild does not save the old check marks over the
                    // restored lists.
                    currentMySelectionSelectedIndex = -1;
                    // 選択リストを初期化して選択状態にして画面を更新する。
                    userPreferences.mySelectionData.Clear();
                    // The user's lists are cleared and then passed to CopyMySelectionData on the
                    // defaults. The names are cloned so later renames do not change the defaults'
                    // array.
                    defaultPreferences.CopyMySelectionData(userPreferences);
                    userPreferences.mySelectionName = (string[])defaultPreferences.mySelectionName.Clone();
                    // Its SelectedIndex = 0 raises the change that shows mySelectionData[0] from
                    // the restored data.
                    PrepareLyricsSearchEngineForm(defaultPreferences);
                    break;

                case 2: //検索設定
                    PrepareSearchSettingForm(defaultPreferences);
                    break;

                case 3: //付帯情報
                    PrepareSupplementaryInformationForm(defaultPreferences);
                    break;

                case 4: //歌詞出力
                    PrepareLyricsOutputForm(defaultPreferences);
                    break;

                case 5: //その他
                    PrepareMiscellaneousSettingForm(defaultPreferences);
                    break;
            }
        }

        // プロパティのダイアログで歌詞検索エンジン検索エンジン有効性チェックの実行中は各ボタンを制御する。
        private void EnableControls()
        {
            // The flags are combined so either kind of run locks page navigation, OK, Cancel and
            // the engine page's editing buttons, while only Abort becomes usable.
            bool running = runningResponseSpeedMeasurement | runningCheckViability;
            preferencesPageListBox.Enabled = !running;
            restoreDefaultButton.Enabled = !running;
            okButton.Enabled = !running;
            cancelButton.Enabled = !running;
            lyricsSearchEngineForm.checkViabilityButton.Enabled = !running;
            lyricsSearchEngineForm.measureResponseSpeedButton.Enabled = !running;
            lyricsSearchEngineForm.abortButton.Enabled = running;
            lyricsSearchEngineForm.mySelectionListBox.Enabled = !running;
            // Rename is enabled here regardless of the selection. The handler call after each run
            // applies the item 0 rule again.
            lyricsSearchEngineForm.renameMySelectionButton.Enabled = !running;
            lyricsSearchEngineForm.reloadLyricsSearchEngineButton.Enabled = !running;
            lyricsSearchEngineForm.upLyricsSearchEngineButton.Enabled = !running;
            lyricsSearchEngineForm.downLyricsSearchEngineButton.Enabled = !running;
        }

        private async void CheckViabilityButton_Click(object sender, EventArgs e)
        {
            // 一覧で選択された歌詞サイトプロトタイプのIDを取得する。
            var idList = EnumerateLyricsSearchEngines();

            // A new source for each run, so an earlier abort does not cancel this one.
            cancellationTokenSource = new CancellationTokenSource();

            runningCheckViability = true;
            EnableControls();
            // The await hands control back to the message loop, so the dialog keeps responding and
            // Abort can be pressed while the check runs.
            await SylaFen.CheckViability(idList, miscellaneouSettingForm.titleForViabilityTextBox.Text, cancellationTokenSource);
            runningCheckViability = false;
            EnableControls();
            // Rebuilds the list view so it shows the updated viability, speed and score values,
            // and sets the rename button back by the item 0 rule after EnableControls.
            MySelectionListBox_SelectedIndexChanged(null, null);
            // Disposed and set to null after the await returns, whether the run finished or was
            // aborted.
            cancellationTokenSource.Dispose();
            cancellationTokenSource = null;
        }

        /// <summary>
        /// Returns engine indices for a run: the rows selected in the shown list, or, when no row
        /// is selected, every enabled entry of mySelectionData[0]. Both are deferred LINQ queries,
        /// so they read the data and the selection only when the caller enumerates them.
        /// </summary>
        private IEnumerable<int> EnumerateLyricsSearchEngines()
        {
            var selectedIndices = lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices;
            IEnumerable<int> idList;

            if (selectedIndices.Count == 0) {
                //'リストが未選択ならマイ選択一覧の選択要素数を確認して０ならマイ選択一覧の再表示を実行
                //'全て選択の場合はマイ選択一覧の再表示を実行すると全ての歌詞サイトの状態が反映される。
                if (lyricsSearchEngineForm.mySelectionListBox.SelectedIndices[0] == 0) {
                    MySelectionListBox_SelectedIndexChanged(null, null);
                }

                idList = from d in userPreferences.mySelectionData[0]
                         where d.enabled
                         select d.lyricsSearchEngineIndex;
            }
            else {
                // Row n maps to entry n of the list for the selected my-selection item.
                idList = from int n in lyricsSearchEngineForm.lyricsSearchEngineOrderListView.SelectedIndices
                         select userPreferences.mySelectionData[lyricsSearchEngineForm.mySelectionListBox.SelectedIndices[0]][n].lyricsSearchEngineIndex;
            }

            return idList;
        }

        /// <summary>
        /// Follows the same sequence as CheckViabilityButton_Click, with its own running flag.
        /// </summary>
        private async void MeasureResponseSpeedButton_Click(object sender, EventArgs e)
        {
            // 一覧で選択された歌詞サイトプロトタイプのIDを取得する。
            var idList = EnumerateLyricsSearchEngines();

            cancellationTokenSource = new CancellationTokenSource();

            runningResponseSpeedMeasurement = true;
            EnableControls();
            await SylaFen.MeasureResponseSpeed(idList, cancellationTokenSource);
            runningResponseSpeedMeasurement = false;
            EnableControls();
            MySelectionListBox_SelectedIndexChanged(null, null);
            cancellationTokenSource.Dispose();
            cancellationTokenSource = null;
        }

        private void AbortButton_Click(object sender, EventArgs e)
        {
            // Cancels the source of the run in progress. Abort is enabled only while a run is
            // active.
            cancellationTokenSource.Cancel();
        }
    }
}
