/*
 * Serves as the main window of a lyrics finder for music files, and acts as the thin UI layer over
 * the static SylaFen model, which holds the target list, the candidates, the current selection and
 * the preferences. The form's event handlers call into SylaFen. SylaFen then reports each change
 * back through the delegates subscribed in the constructor, and the Notify methods redraw the two
 * list views and the lyrics box from the model. Three background jobs (auto mode, candidate search
 * and lyrics requests) are awaited on the UI thread; the running flags and the request counter
 * they set make EnableControls lock list-editing menus until all three are idle. Load builds
 * paths, engines and saved layout in a fixed order, and closing cancels every job and then saves
 * the layout and preferences.
 */
namespace SylaFen {
	using System;
	using System.Net;
	using System.Net.Http;
	using System.Reflection;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Collections.Generic;
	using System.Web;
	using static SylaFen;

	public partial class MainForm :Form {
		// メッセージログ表示フォームを作っておく
		LogForm logForm = new LogForm();

		// バックグラウンド実行処理コントロール用トークン
		CancellationTokenSource autoModeCancellationTokenSource;
		/// <summary>
		/// Exists only while a candidate search runs: it is created by
		/// StartCandidateSearchButton_Click and disposed and set to null when that await ends, so
		/// every Cancel on it goes through ?. to survive the idle null.
		/// </summary>
		CancellationTokenSource candidateSearchCancellationTokenSource;
		/// <summary>
		/// Shared by every lyrics request in flight. It is created when lyricsRequestCount goes
		/// from 0 to 1 and disposed when it returns to 0, so one Cancel stops all overlapping
		/// requests together.
		/// </summary>
		CancellationTokenSource lyricsRequestCancellationTokenSource;

		// 外部同期
		bool runningAutoMode;	// オートモードの実行中か否か
		/// <summary>
		/// Also keeps the start-search button off in TitleTextBox_ArtistTextBox_TextChanged, so
		/// editing the boxes mid-search cannot re-enable it.
		/// </summary>
		bool runningCandidateSearch;	// 候補検索の実行中か否か
		/// <summary>
		/// A counter rather than a flag, because double-clicks and the request button can start
		/// requests while earlier ones are still awaited; each click adds one before its await and
		/// subtracts one after.
		/// </summary>
		int lyricsRequestCount;	// 歌詞リクエストの実行数
		/// <summary>
		/// Stays true from the abort click until the last request finishes; meanwhile selecting a
		/// candidate without lyrics does not re-enable the request button.
		/// </summary>
		bool abortingLyricsRequest;	// 歌詞リクエストキャンセル

		/// <summary>
		/// Set once in MainForm_Load and read by Serialize on every save, including the save made
		/// when Load itself closes the form.
		/// </summary>
		string preferencesFilename;	// 設定ファイル名

		/// <summary>
		/// Routes SylaFen's change notifications to this form, so model changes made anywhere, on
		/// any thread, reach the views through the Notify methods and WriteLog.
		/// </summary>
		public MainForm()
        {
            // The controls must exist before the subscriptions below, because each subscribed
            // handler writes straight into them.
            InitializeComponent();

			SylaFen.notifyLyricsTargetView += NotifyLyricsTargetView;
			SylaFen.notifyLyricsCandidateView += NotifyLyricsCandidateView;
			SylaFen.notifyLyricsSearchEngineView += NotifyLyricsSearchEngineView;
			SylaFen.writeLog += WriteLog;
		}

		// 歌詞検索エンジンの変更により、歌詞検索エンジン候補選択コンボボックスを更新する
		public void NotifyLyricsSearchEngineView (LyricsSearchEngineChange change, int index) {
			// Only the listed change is handled. This method has no Invoke step, so it relies on
			// being raised on the UI thread.
			if (change == LyricsSearchEngineChange.listed) {
				// 検索用歌詞検索エンジン候補選択コンボボックスを更新
				candidateSearchLyricsSearchEngineComboBox.Items.Clear();
				// Item layout is fixed: index 0 is all engines, 1 to 5 are the my-selection names,
				// and each engine follows from 6. With three engines, index 6 is the first engine,
				// which is why EnableControls tests SelectedIndex > 5 for a single engine.
				candidateSearchLyricsSearchEngineComboBox.Items.Add("全て利用");
				candidateSearchLyricsSearchEngineComboBox.Items.AddRange(preferences.mySelectionName);
				foreach (LyricsSearchEngine le in SylaFen.lyricsSearchEngineList) {
					candidateSearchLyricsSearchEngineComboBox.Items.Add(le.name);
				}
				// After Clear the index is -1, so setting 0 is a change that fires
				// CandidateSearchLyricsSearchEngineComboBox_SelectedIndexChanged and resets the
				// model's candidate-search choice to all engines.
				candidateSearchLyricsSearchEngineComboBox.SelectedIndex = 0;

				// トップページブラウズメニュー項目を更新
				topPageBrowseToolStripMenuItem.DropDownItems.Clear();
				// Each item's Text is the engine name, which
				// TopPageBrowseToolStripMenuItemDropDownItems_Click later uses to find the engine
				// again.
				SylaFen.lyricsSearchEngineList.ForEach(l => {
					ToolStripMenuItem item = new ToolStripMenuItem();
					item.Text = l.name;
					item.Click += new EventHandler(TopPageBrowseToolStripMenuItemDropDownItems_Click);
					topPageBrowseToolStripMenuItem.DropDownItems.Add(item);
				});
			}
		}

		// 歌詞検索対象
		public void NotifyLyricsTargetView(LyricsTargetsChange change, int index) {
			// Invoke blocks the calling background thread until the UI has been updated, so the
			// model cannot run ahead of the view.
			if (InvokeRequired) {
				// 新規スレッドから、メインフォームの UI にアクセスする
				Invoke(new Action<LyricsTargetsChange, int>(NotifyLyricsTargetView), new Object[] { change, index });
			} else {
				switch (change) {
					// Takes the last target in the list, so each added notification must follow
					// exactly one append; list view row i and lyricsTargetList[i] stay aligned,
					// which every other case here relies on.
					case LyricsTargetsChange.added:
						// リストビューに項目を追加
						LyricsTarget lyricsTarget = SylaFen.lyricsTargetList.Last();
						ListViewItem item = targetListView.Items.Add(lyricsTarget.StatusSymbol);
						item.SubItems.Add(lyricsTarget.fileName);
						item.SubItems.Add(lyricsTarget.title);
						item.SubItems.Add(lyricsTarget.artist);
						// The search-artist column starts empty and is filled only by a later
						// modified notification.
						item.SubItems.Add("");
						item.SubItems.Add(lyricsTarget.album);
						item.SubItems.Add(lyricsTarget.trackNumber);

						startAutoModeButton.Enabled = true;
						// A selection still held by the anonymous display index is dropped once a
						// real target arrives, clearing its candidates and selecting nothing.
						if (SylaFen.selectedLyricsTarget == ANONYMOUS_INDEX) {
							// フォーム表示用の仮インデックス処理
							SylaFen.ClearLyricsCandidate(ANONYMOUS_INDEX);
							SylaFen.SelectLyricsTarget(-1);
						}
						break;

					case LyricsTargetsChange.selected:
						// 選択
						saveLyricsButton.Enabled = false;
						saveLyricsAsButton.Enabled = false;
						// -1 means nothing or several rows are selected; all target-specific
						// fields are emptied and both search buttons are disabled.
						if (index == -1) {
							titleTextBox.Clear();
							artistTextBox.Clear();
							startCandidateSearchButton.Enabled = false;
							startLyricsRequestButton.Enabled = false;
							lyricsTextBox.Clear();
							candidateListView.Items.Clear();
						} else if (index == ANONYMOUS_INDEX) {
							// フォーム表示用の仮のインデックスを許容
							ListUpCandidete(index);
						} else {
							lyricsTarget = SylaFen.lyricsTargetList[index];
							titleTextBox.Text = lyricsTarget.title;
							// The box takes the Artist property, not the artist field shown in the
							// list column; SearchOnGoogleTargetToolStripMenuItem_Click uses the
							// same property.
							artistTextBox.Text = lyricsTarget.Artist;

							// 歌詞ファイル表示
							SylaFen.GetLyricsTargetStatus(index, out LyricsTarget.LyricsTargetStatus status);
							if (status.HasFlag(LyricsTarget.LyricsTargetStatus.existence)) { // 歌詞ファイルあり
								try {
									string lyrics;
									// The auto setting detects the file's encoding; any other
									// setting reads with the fixed encoding that
									// Preferences.GetEncoding maps it to.
									if (preferences.loadingLyricsEncoding == Preferences.FileEncoding.auto) {
										lyrics = OpenFileAutoEncording(lyricsTarget.lyricsFullPath);
									} else {
										lyrics = File.ReadAllText(lyricsTarget.lyricsFullPath, Preferences.GetEncoding(preferences.loadingLyricsEncoding));
									}
									lyricsTextBox.Text = lyrics;
								} catch (FileNotFoundException fnfe) {
									writeLog?.Invoke(LogType.error, "歌詞ファイルが見つかりませんでした。\r\n" + fnfe.Message);
									lyricsTextBox.Text = "歌詞ファイルが見つかりませんでした。\r\n登録情報が変更されている可能性があります。\r\n情報の更新を試みて下さい。";
								}
							} else {        // 歌詞ファイルなし
								lyricsTextBox.Clear();
							}
							ListUpCandidete(index);
						}
						break;

					// Every column is rewritten from the model, including the search artist that
					// the added case left empty.
					case LyricsTargetsChange.modified:
						// 対象情報変更時のリストビュー更新
						ListViewItem c = targetListView.Items[index];
						lyricsTarget = SylaFen.lyricsTargetList[index];
						c.SubItems[(int)TargetListViewItemIndex.statusSymbol].Text = lyricsTarget.StatusSymbol;
						c.SubItems[(int)TargetListViewItemIndex.fileName].Text = lyricsTarget.fileName;
						c.SubItems[(int)TargetListViewItemIndex.title].Text = lyricsTarget.title;
						c.SubItems[(int)TargetListViewItemIndex.artist].Text = lyricsTarget.artist;
						c.SubItems[(int)TargetListViewItemIndex.artistForSearch].Text = lyricsTarget.artistForSearch;
						c.SubItems[(int)TargetListViewItemIndex.album].Text = lyricsTarget.album;
						c.SubItems[(int)TargetListViewItemIndex.trackNumber].Text = lyricsTarget.trackNumber;

						// 選択中の対象を変更したならフォームを更新
						if (index == SylaFen.selectedLyricsTarget) {
							// Re-running the selection handler reloads the text boxes, lyrics and
							// candidates for the changed target; both arguments are unused.
							this.TargetListView_SelectedIndexChanged(null, null);
						}
						break;

					// A negative index has no row in the list view, so it is skipped.
					case LyricsTargetsChange.statusChanged:
						// 歌詞検索ステータス表示用リストビュー更新
						if (index < 0) {
							break;
						}
						ListViewItem item2 = targetListView.Items[index];
						SylaFen.GetLyricsTargetStatus(index, out LyricsTarget.LyricsTargetStatus status2);
						item2.SubItems[(int)TargetListViewItemIndex.statusSymbol].Text = LyricsTarget.GetStatusSymbol(status2);
						break;

					case LyricsTargetsChange.removed:
						// 選択したリストビューの項目を削除
						targetListView.Items.RemoveAt(index);
						// The rows below shift up with no selection event, so the selection is read again.
						this.TargetListView_SelectedIndexChanged(null, null);
						// With no rows left, auto mode has nothing to process and the stale lyrics
						// are removed.
						if (targetListView.Items.Count == 0) {
							startAutoModeButton.Enabled = false;
							lyricsTextBox.Clear();
						}
						break;

					// Clears the text boxes and candidates directly, since clearing the rows gives
					// no per-item selection to react to.
					case LyricsTargetsChange.cleared:
						// リストビューの項目を削除
						startAutoModeButton.Enabled = false;
						targetListView.Items.Clear();
						lyricsTextBox.Clear();
						titleTextBox.Text = "";
						artistTextBox.Text = "";
						candidateListView.Items.Clear();
						break;
				}
			}
		}

		// 歌詞候補
		public void NotifyLyricsCandidateView(LyricsCandidateChange change, int targetIndex, int candidateIndex) {
			if (InvokeRequired) {
				// 新規スレッドから、メインフォームの UI にアクセスする
				Invoke(new Action<LyricsCandidateChange, int, int>(NotifyLyricsCandidateView), new object[] { change, targetIndex, candidateIndex });
			} else {
				// Looked up once for every case; standedFor and update read its candidate list
				// directly.
				LyricsTarget lyricsTarget = SylaFen.GetLyricsTarget(targetIndex);
				switch (change) {
					case LyricsCandidateChange.standedFor:
						// Candidates of unselected targets are not drawn, so candidate rows stay
						// index-aligned with the selected target's lyricsCandidateList, which
						// requested and update depend on when they index Items[candidateIndex].
						if (SylaFen.selectedLyricsTarget == targetIndex) {
							// リストビューに項目を追加
							LyricsCandidate lyricsCandidate = lyricsTarget.lyricsCandidateList[candidateIndex];
							ListViewItem item = candidateListView.Items.Add(LyricsCandidate.matchLevelStrings[lyricsCandidate.lyricsMatchLevel]);
							// Candidates below sameTitlePartialArtist get only the match-level
							// column. Their title, artist, first line and engine cells are not
							// added.
							if (lyricsCandidate.lyricsMatchLevel >= LyricsCandidate.LyricsMatchLevel.sameTitlePartialArtist) {
								item.SubItems.Add(lyricsCandidate.searchedTitle);
								item.SubItems.Add(lyricsCandidate.searchedArtist);
								item.SubItems.Add(lyricsCandidate.firstLine);
								item.SubItems.Add(lyricsCandidate.lyricsSearchEngine.name);
							}
						}
						break;

					case LyricsCandidateChange.selected:
						lyricsTarget = SylaFen.GetLyricsTarget(targetIndex);

						// Tests the model's current candidate selection rather than
						// candidateIndex; a negative value turns off the request and both save
						// buttons.
						if (SylaFen.selectedLyricsCandidate >= 0) {
							// 歌詞候補が選択された場合
							SylaFen.GetLyricsBody(targetIndex, candidateIndex, out string lyrics);
							// Lyrics already fetched are shown at once; the anonymous index has no
							// file of its own, so only Save As is offered for it.
							if (lyrics.Length > 0) {
								// すでに歌詞に関する情報を持つ
								lyricsTextBox.Text = lyrics;
								// フォーム表示用の仮インデックスを許容
								if(SylaFen.selectedLyricsTarget != ANONYMOUS_INDEX) {
									saveLyricsButton.Enabled = true;
								} else {
									saveLyricsButton.Enabled = false;
								}
								saveLyricsAsButton.Enabled = true;
							} else if (!abortingLyricsRequest && lyricsTarget.lyricsCandidateList[candidateIndex].requesting == 0) {
								// まだ歌詞を取得したことがなくリクエスト中でもなければ歌詞リクエスト可能
								startLyricsRequestButton.Enabled = true;
								saveLyricsButton.Enabled = false;
								saveLyricsAsButton.Enabled = false;
								lyricsTextBox.Clear();
							} else {
								saveLyricsButton.Enabled = false;
								saveLyricsAsButton.Enabled = false;
								lyricsTextBox.Clear();
							}
						} else {
							startLyricsRequestButton.Enabled = false;
							saveLyricsButton.Enabled = false;
							saveLyricsAsButton.Enabled = false;
							lyricsTextBox.Clear();
						}
						break;

					case LyricsCandidateChange.requested:   // リクエスト完了状態
						if (SylaFen.selectedLyricsTarget == targetIndex) {
							lyricsTarget = SylaFen.GetLyricsTarget(targetIndex);
							// A no-lyrics result only rewrites the match-level cell, leaving the
							// lyrics box as it is.
							if (lyricsTarget.lyricsCandidateList[candidateIndex].lyricsMatchLevel == LyricsCandidate.LyricsMatchLevel.noLyrics) {
								// 歌詞なしの場合
								candidateListView.Items[candidateIndex].SubItems[(int)CandidateListViewItemIndex.matchLevel].Text = LyricsCandidate.matchLevelStrings[LyricsCandidate.LyricsMatchLevel.noLyrics];
							} else {
								// The text is replaced only if the user still has this candidate
								// selected; a reply for a candidate the user has left stays in the
								// model only.
								if (SylaFen.selectedLyricsCandidate == candidateIndex) {
									// すでに歌詞に関する情報を持つ
									SylaFen.GetLyricsBody(targetIndex, candidateIndex, out string lyrics);
									if (lyrics.Length > 0) {
										lyricsTextBox.Text = lyrics;
										// フォーム表示用の仮インデックスを許容
										if (targetIndex != ANONYMOUS_INDEX) { saveLyricsButton.Enabled = true; }
										saveLyricsAsButton.Enabled = true;
									} else {
										lyricsTextBox.Clear();
									}
								}
							}
						}
						break;

					case LyricsCandidateChange.cleared:
						// リストビューの項目を削除
						candidateListView.Items.Clear();
						break;

					// Only the match-level cell is refreshed; the other cells keep what standedFor
					// wrote.
					case LyricsCandidateChange.update:
						// 歌詞候補の情報に変化あり
						if (SylaFen.selectedLyricsTarget == targetIndex) {
							LyricsCandidate lyricsCandidate = lyricsTarget.lyricsCandidateList[candidateIndex];
							ListViewItem item = candidateListView.Items[candidateIndex];
							item.SubItems[(int)CandidateListViewItemIndex.matchLevel].Text = LyricsCandidate.matchLevelStrings[lyricsCandidate.lyricsMatchLevel];
						}
						break;
				}
			}
		}

		// メッセージログを書く
		public void WriteLog(LogType logType, String log) {
			// Investigation entries are dropped before any thread switch, so they never reach the
			// status label.
			if (logType == LogType.investigation) {
				return;
			}
			if (InvokeRequired) {
				// 新規スレッドから、メインフォームの UI にアクセスする
				Invoke(new System.Action<LogType, String>(this.WriteLog), new Object[] { logType, log });
			} else {
				// ステータスラベルには先頭行のみ表示
				string str;
				int index;
				// Only the first line fits the one-line label: "Saved\r\nC:\x.txt" shows as
				// "Saved", and a log without CRLF is shown whole.
				if((index = log.IndexOf("\r\n")) != -1) {
					str = log.Substring(0,index);
				}else{
					str = log;
				}
				statusLabel.Text = str;
			}
		}

		// 歌詞ファイル・歌詞フォルダファイルから、歌詞候補リストビュー用項目一覧配列を取得する
		void ListUpCandidete(int index) {
			// SylaFen builds the rows itself; a null result leaves the candidate list empty.
			ListViewItem[] items = SylaFen.ListUpCandidate(index);
			candidateListView.Items.Clear();
			if (items != null) {
				candidateListView.Items.AddRange(items);
			}
		}

		// フォームロード時
		private void MainForm_Load(object sender, EventArgs e) {
			// preferencesファイル名を取得する
			preferencesFilename = SylaFen.lyricsSearchEngineFolder = Assembly.GetExecutingAssembly().Location;
			// Swaps the last three characters of the assembly path for "xml", so
			// "…\SylaFen.exe" becomes "…\SylaFen.xml". This assumes a three-letter
			// extension.
			preferencesFilename = preferencesFilename.Substring(0, preferencesFilename.Length - 3) + "xml";
			// The engine folder sits beside the executable: "C:\App\SylaFen.exe" gives
			// "C:\App\LyricsSearchEngine".
			SylaFen.lyricsSearchEngineFolder = Path.GetDirectoryName(SylaFen.lyricsSearchEngineFolder);
			SylaFen.lyricsSearchEngineFolder = Path.Combine(SylaFen.lyricsSearchEngineFolder, "LyricsSearchEngine");

			// Holds all engines plus the five my-selection names but no engine names. It must be
			// filled before any SelectedIndex assignment below and before MakeMySelectionMenu
			// rewrites Items[1..5].
			autoModeLyricsSearchEngineComboBox.Items.Add("全て利用");
			autoModeLyricsSearchEngineComboBox.Items.AddRange(preferences.mySelectionName);

			// プログラムの動作を初期化
			SylaFen.Initialize();

			// preferencesから設定を読み込む
			SerializationData data = SerializationData.Deserialize(preferencesFilename);
			// Null means no settings could be read. If a file exists it is unreadable, so it is
			// copied to .bak before defaults take over.
			if(data == null) {
				if(File.Exists(preferencesFilename) == true) {
					MessageBox.Show("設定ファイルの読み込みに失敗しました。\r\n以前のファイルを.bakとして保存します。\r\nデフォルトの設定を読み込みます。", "設定読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The .bak name uses the same last-three-character swap as the .xml name, and
					// overwrites any earlier .bak.
					File.Copy(preferencesFilename, preferencesFilename.Substring(0,preferencesFilename.Length - 3) + "bak", true);
				}
				ServicePointManager.DefaultConnectionLimit = preferences.connectionLimit;
			}else{
				ServicePointManager.DefaultConnectionLimit = data.preferences.connectionLimit;
				SylaFen.lyricsSearchEngineAbilitieList = data.lyricsSearchEngineAbilities;
			}
			// 歌詞取得エンジンを読み込む
			SylaFen.ReadLyricsSearchEnginesFromFolder();
			// Without engines nothing can be searched; Close here still raises FormClosing, which
			// saves the settings.
			if (SylaFen.lyricsSearchEngineList.Count == 0) {
				MessageBox.Show(
					"検索エンジン定義ファイルの読み込みに失敗しました。\r\nインストールに失敗している可能性があります。\r\nアプリケーションを終了します。\r\n",
					"SylaFen 致命的エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
				);
				// 終了時に保存される設定ファイルには、自動モードのデフォルトの選択を残す
				autoModeLyricsSearchEngineComboBox.SelectedIndex = 1;
				Close();
				return;
			}

			// Stays null when no settings were read, after preferences.Initialize has reset the
			// defaults; ApplyPreferences then receives null.
			Preferences userPreferences = null;
			if (data != null) {
				// フォーム表示位置のデータを取得して反映させる
				FormDimensions fd = data.formDimensions;
				userPreferences = data.preferences;
				this.Location = fd.location;
				this.Size = fd.size;
				verticalSplitContainer.SplitterDistance = fd.verticalSplitContainerDistance;
				horizontalSplitContainer.SplitterDistance = fd.horizontalSplitContainerDistance;
				// Setting the index fires AutoModeLyricsSearchEngineComboBox_SelectedIndexChanged,
				// which passes the restored choice to SylaFen.
				autoModeLyricsSearchEngineComboBox.SelectedIndex = fd.autoModeMySelectionIndex;
			} else {
				// デフォルトの設定
				preferences.Initialize();
				autoModeLyricsSearchEngineComboBox.SelectedIndex = 1;
			}

			// 設定を反映させて利用可能歌詞検索エンジンのインデックスを作成する
			SylaFen.ApplyPreferences(userPreferences, true);
			// My-selection data is normalized before the enabled-engine indices are built, and
			// MakeMySelectionMenu reads those indices, so this order must hold;
			// SetPreferencesToolStripMenuItem_Click repeats it.
			preferences.NormalizeMySelectionData();
			SylaFen.CreateEnabledLyricsSearchEngineIndecies();

			// マイセレクトメニューを作成
			MakeMySelectionMenu();
		}

		// フォーム表示後処理
		private async void MainForm_Shown(object sender, EventArgs e) {
			// 利用可能検索能力のチェック 必要であれば変更
			SylaFen.ValidateSearchEngines();

			// 事前に一度通信しておき、初回の通信を軽くする
			try {
				// Runs off the UI thread so the window stays responsive. Only timeouts and HTTP
				// failures are swallowed, and the result is not used.
				await Task.Run(async () => {
					using (HttpClient httpClient = new HttpClient()) {
						// A throwaway request is made early so the first real search starts faster. The
						// response is not used, and a failed request does not matter.
						(await httpClient.GetAsync("http://www.yahoo.co.jp/")).Dispose();
					}
				});
			} catch (TaskCanceledException) {
			} catch (HttpRequestException) {
			}
		}

		// フォーム終了時処理
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			// バックグラウンド処理を確実に終了させる
			autoModeCancellationTokenSource?.Cancel();
			// Null sources belong to jobs that are not running and are skipped; cancelling comes
			// before saving so background work stops first.
			candidateSearchCancellationTokenSource?.Cancel();
			lyricsRequestCancellationTokenSource?.Cancel();

			// プロパティを保存する。
			Serialize();
		}

		// 設定とフォーム位置をデータをシリアライズ
		void Serialize() {
			// フォーム設定
			SerializationData data = new SerializationData();
			FormDimensions fd = new FormDimensions();
			fd.location = this.Location;	// 位置
			fd.size = this.Size;			// フォームサイズ
			fd.verticalSplitContainerDistance = verticalSplitContainer.SplitterDistance;
			fd.horizontalSplitContainerDistance = horizontalSplitContainer.SplitterDistance;
			// Saved so MainForm_Load can restore the same auto-mode choice on next start.
			fd.autoModeMySelectionIndex = autoModeLyricsSearchEngineComboBox.SelectedIndex;

			data.preferences = preferences;
			data.lyricsSearchEngineAbilities = SylaFen.lyricsSearchEngineAbilitieList;
			data.formDimensions = fd;

			// Serialize reports failure with false rather than throwing, so the user is told here.
			if (data.Serialize(preferencesFilename) == false) {
				MessageBox.Show("設定ファイルを保存できませんでした。", "エラー", MessageBoxButtons.OK);
			}
		}

		// リストビュードラッグイン
		private void TargetListView_DragEnter(object sender, DragEventArgs e) {
			// While any job runs the effect stays at its default, so the drop is refused and the
			// target list cannot change under a running job.
			if(runningAutoMode || runningCandidateSearch || lyricsRequestCount > 0) { return; }

			// ドラッグ中のデータがファイルの場合のみコピーの効果に設定
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		// リストビュードラッグドロップ
		private void TargetListView_DragDrop(object sender, DragEventArgs e) {
			string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
			string[] extensions = null;

			if (preferences.extensionFiltering) {
				// Turns the filter text into extensions: "*.mp3;*.m4a" splits on space, asterisk
				// and semicolon into ".mp3" and ".m4a". With filtering off, null is passed.
				extensions = preferences.musicExtension.Split(new char[] {' ', '*', ';'}, StringSplitOptions.RemoveEmptyEntries);
			}

			// Holding Shift while dropping replaces the list instead of appending to it.
			if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
				SylaFen.ClearLyricsTarget();
			}

			// 歌詞検索対象リストに追加する
			SylaFen.OpenFilePaths(filePaths, extensions);
		}

		// ログ表示
		private void ShowLogToolStripMenuItem_Click(object sender, EventArgs e) {
			// The same LogForm instance is shown each time.
			logForm.Show();
		}

		// 歌詞候補検索
		private async void StartCandidateSearchButton_Click(object sender, EventArgs e) {
			// A new source for each search. The flag is set before EnableControls so the list
			// menus lock at once.
			candidateSearchCancellationTokenSource = new CancellationTokenSource();
			runningCandidateSearch = true;

			startCandidateSearchButton.Enabled = false;
			abortCandidateSearchButton.Enabled = true;
			EnableControls();

			// 候補検索（終了まで待機）
			await SylaFen.SearchCandidate(titleTextBox.Text, artistTextBox.Text, true, candidateSearchCancellationTokenSource);

			runningCandidateSearch = false;
			startCandidateSearchButton.Enabled = true;
			abortCandidateSearchButton.Enabled = false;
			EnableControls();

			candidateSearchCancellationTokenSource.Dispose();
			candidateSearchCancellationTokenSource = null;
		}
		private void AbortCandidateSearchButton_Click(object sender, EventArgs e) {
			// Disabled at once so the abort cannot be repeated; the search ends only when
			// SylaFen.SearchCandidate notices the token.
			abortCandidateSearchButton.Enabled = false;
			candidateSearchCancellationTokenSource?.Cancel();
		}

		// 設定状態に応じてメニュー等を無効にする、等
		void EnableControls() {
			// Any one of the three jobs counts as running.
			bool running = runningAutoMode || runningCandidateSearch || lyricsRequestCount > 0;
			openFileToolStripMenuItem.Enabled = !running;
			openFolderToolStripMenuItem.Enabled = !running;
			clearListToolStripMenuItem.Enabled = !running;
			removeExistingToolStripMenuItem.Enabled = !running;
			updateInformationToolStripMenuItem.Enabled = !running;
			restoreFailureToolStripMenuItem.Enabled = !running;
			setPreferencesToolStripMenuItem.Enabled = !running;

			removeSelectionTargetToolStripMenuItem.Enabled = !running;
			inputArtistForSearchTargetToolStripMenuItem.Enabled = !running;
			updateInformationTargetToolStripMenuItem.Enabled = !running;
			clearListTargetToolStripMenuItem.Enabled = !running;
			removeExistingTargetToolStripMenuItem.Enabled = !running;
			restoreFailureTargetToolStripMenuItem.Enabled = !running;

			clearListCandidateToolStripMenuItem.Enabled = !running;

			// Reload applies only to a single engine, which starts at index 6 after all engines
			// and the five my-selections.
			if(candidateSearchLyricsSearchEngineComboBox.SelectedIndex > 5) {
				reloadLyricsSearchEngine.Enabled = !running;
			} else {
				reloadLyricsSearchEngine.Enabled = false;
			}
		}

		// 音楽ファイルを開く
		private void OpenFileToolStripMenuItem_Click(object sender, EventArgs e) {
			OpenFileDialog dialog = new OpenFileDialog();
			// With "*.mp3;*.m4a" the filter is
			// "音楽ファイル(*.mp3;*.m4a)|*.mp3;*.m4a|すべてのファイル(*.*)|*.*". Null extensions are passed, so
			// files chosen under all files are added too.
			dialog.Filter = "音楽ファイル(" + preferences.musicExtension + ")|" + preferences.musicExtension + "|すべてのファイル(*.*)|*.*";
			dialog.Title = "開くファイルを選択してください";
			dialog.Multiselect = true;
			if (dialog.ShowDialog() == DialogResult.OK) {
				SylaFen.OpenFilePaths(dialog.FileNames, null);
			}
		}

		// フォルダを開く
		private void OpenFolderToolStripMenuItem_Click(object sender, EventArgs e) {
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "フォルダを指定してください。";
			dialog.ShowNewFolderButton = false;
			if (dialog.ShowDialog(this) == DialogResult.OK) {
				// Passes null extensions, unlike the drag-and-drop path, which hands over the
				// preference list when filtering is on.
				SylaFen.OpenFolder(dialog.SelectedPath, null);
			}
		}

		// 歌詞検索対象リストをクリア
		private void ClearListToolStripMenuItem_Click(object sender, EventArgs e) {
			SylaFen.ClearLyricsTarget();
		}

		// 歌詞が記録された項目を削除
		private void RemoveExistingToolStripMenuItem_Click(object sender, EventArgs e) {
			SylaFen.RemoveExistingLyricsTarget();
		}

		// 歌詞検索対象選択時（または選択解除時）処理
		private void TargetListView_SelectedIndexChanged(object sender, EventArgs e) {
			// Only a single selected row is a target selection; none or several, such as after
			// Ctrl+A, select nothing (-1).
			if(targetListView.SelectedItems.Count == 1) {
				SylaFen.SelectLyricsTarget(targetListView.SelectedItems[0].Index);
			} else {
				SylaFen.SelectLyricsTarget(-1);
			}
		}

		// 現在のフォームに表示されている歌詞を保存
		private void SaveLyricsButton_Click(object sender, EventArgs e) {
			// Nothing is saved for an empty box or when no target is selected; SylaFen.SaveLyrics
			// reports failure with false.
			if (lyricsTextBox.Text.Length == 0) {
				return;
			}
			if( SylaFen.selectedLyricsTarget == -1) {
				return;
			}
			if(SylaFen.SaveLyrics(SylaFen.selectedLyricsTarget, lyricsTextBox.Text) == false) {
				MessageBox.Show("歌詞ファイルを保存できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// 現在のフォームに表示されている歌詞をファイルを指定して保存
		private void SaveLyricsAsButton_Click(object sender, EventArgs e) {
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "テキストファイル(*.tx;)|*.txt|すべてのファイル(*.*)|*.*";
			saveFileDialog.Title = "保存先のファイルを選択してください";
			if (saveFileDialog.ShowDialog() == DialogResult.OK) {
				try {
					// Writes with the saving encoding from preferences; any write exception is
					// logged and shown.
					File.WriteAllText(saveFileDialog.FileName, lyricsTextBox.Text, Preferences.GetEncoding(preferences.savingLyricsEncoding));
				} catch (Exception e1) {
					SylaFen.writeLog?.Invoke(LogType.error, "歌詞ファイルを保存できませんでした\r\n" + e1.Message);
					MessageBox.Show("歌詞ファイルを保存できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		// URIを指定して歌詞を取得
		private async void ReadLyricsFromUri_Click(object sender, EventArgs e) {
			TextInputForm textInputForm = new TextInputForm();
			textInputForm.Text = "URI指定";

			// クリップボードを調べる
			if (Clipboard.ContainsText()) {
				try {
					// The clipboard pre-fills the box only when it parses as an absolute URI;
					// other text throws, the exception is swallowed and the box starts empty.
					Uri uri = new Uri(Clipboard.GetText());
					textInputForm.TextInputTextBox.Text = uri.ToString();
				} catch { }
			}

			if (textInputForm.ShowDialog() == DialogResult.OK) {
				await ReadLyricsFromUri(textInputForm.TextInputTextBox.Text);
			}
			textInputForm.Dispose();
		}

		// URIを読み込んで歌詞データを取得
		private async Task ReadLyricsFromUri(string uri) {
			// Title and artist come from the text boxes. A null result leaves the lyrics box and
			// buttons unchanged.
			string lyrics = await SylaFen.ReadLyricsFromUri(uri, titleTextBox.Text, artistTextBox.Text);
			if (lyrics != null) {
				lyricsTextBox.Text = lyrics;
				saveLyricsAsButton.Enabled = true;
				if (SylaFen.selectedLyricsTarget != ANONYMOUS_INDEX) {
					saveLyricsButton.Enabled = true;
				}
			}
		}

		// 歌詞候補を選択した際の処理
		private void CandidateListView_SelectedIndexChanged(object sender, EventArgs e) {
			if (candidateListView.SelectedItems.Count == 1) {
				SylaFen.SelectLyricsCandidate(candidateListView.SelectedItems[0].Index);
			} else {
				SylaFen.SelectLyricsCandidate(-1);
			}
		}

		// オートモードで使用する歌詞検索エンジンを切り替える
		private void AutoModeLyricsSearchEngineComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			SylaFen.SelectAutoModeMySelection(autoModeLyricsSearchEngineComboBox.SelectedIndex);
		}

		// 候補検索で使用する歌詞検索エンジンを切り替える
		private void CandidateSearchLyricsSearchEngineComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			SylaFen.SelectCandidateSearchMySelection(candidateSearchLyricsSearchEngineComboBox.SelectedIndex);

			// 更新できるならする
			bool running = runningAutoMode || runningCandidateSearch || lyricsRequestCount > 0;
			// The same rule as EnableControls: reload only for a single engine, and only while no
			// job runs.
			if (candidateSearchLyricsSearchEngineComboBox.SelectedIndex > 5 && (!running)) {
				reloadLyricsSearchEngine.Enabled = true;
			} else {
				reloadLyricsSearchEngine.Enabled = false;
			}
		}

		// 候補検索で使用する歌詞検索エンジンを新たに読み取る
		private void ReloadLyricsSearchEngine_Click(object sender, EventArgs e) {
			SylaFen.ReloadLyricsSearchEngine();
		}

		// 歌詞候補をダブルクリックして歌詞リクエストを開始する
		private void CandidateListView_DoubleClick(object sender, EventArgs e) {
			if (candidateListView.SelectedItems.Count == 1) {
				// Holding Ctrl starts a request even while the request button is off, for example
				// when the candidate already has lyrics or a request is pending.
				if (startLyricsRequestButton.Enabled || (Control.ModifierKeys & Keys.Control) == Keys.Control) {
					StartLyricsRequestButton_Click(null, null);
				}
			}
		}

		// 候補リクエストを開始する
		private async void StartLyricsRequestButton_Click(object sender, EventArgs e) {
			// Only the first overlapping request creates the source; later ones share it. Two
			// quick double-clicks raise the count to 1 and then 2, and one abort cancels both.
			if (lyricsRequestCount == 0) {
				lyricsRequestCancellationTokenSource = new CancellationTokenSource();
				abortLyricsRequestButton.Enabled = true;
			}
			++lyricsRequestCount;
			startLyricsRequestButton.Enabled = false;
			EnableControls();

			// 歌詞リクエスト（終了まで待機）
			await SylaFen.RequestLyrics(
				true, lyricsRequestCancellationTokenSource.Token
			);
			--lyricsRequestCount;

			EnableControls();
			if (lyricsRequestCount == 0) {
				// The abort kept the request button off; once every request has ended, it is
				// turned back on if the selected candidate still has no lyrics body.
				if (abortingLyricsRequest && SylaFen.selectedLyricsTarget != -1 && SylaFen.selectedLyricsCandidate != -1) {
					if(SylaFen.GetLyricsTarget(SylaFen.selectedLyricsTarget).lyricsCandidateList[SylaFen.selectedLyricsCandidate].body.Length == 0) {
						startLyricsRequestButton.Enabled = true;
					}
				}
				lyricsRequestCancellationTokenSource.Dispose();
				lyricsRequestCancellationTokenSource = null;
				abortLyricsRequestButton.Enabled = false;
				abortingLyricsRequest = false;
			}
		}

		// 歌詞リクエストを中断する
		private void AbortLyricsRequestButton_Click(object sender, EventArgs e) {
			abortLyricsRequestButton.Enabled = false;
			abortingLyricsRequest = true;
			lyricsRequestCancellationTokenSource?.Cancel();
		}

		// オートモード開始
		private async void StartAutoModeButton_Click(object sender, EventArgs e) {
			// Follows the same pattern as the candidate search: a new source, the flag set before
			// EnableControls, and disposal after the await.
			autoModeCancellationTokenSource = new CancellationTokenSource();
			runningAutoMode = true;

			startAutoModeButton.Enabled = false;
			abortAutoModeButton.Enabled = true;
			EnableControls();

			await SylaFen.StartAutoMode(autoModeCancellationTokenSource);

			runningAutoMode = false;
			startAutoModeButton.Enabled = true;
			abortAutoModeButton.Enabled = false;
			EnableControls();

			// 後処理
			autoModeCancellationTokenSource.Dispose();
			autoModeCancellationTokenSource = null;
		}

		// オートモード停止
		private void AbortAutoModeButton_Click(object sender, EventArgs e) {
			abortAutoModeButton.Enabled = false;
			autoModeCancellationTokenSource?.Cancel();
		}

		// 選択した歌詞対象に検索用アーティストを入力する
		private void InputArtistForSearchTargetToolStripMenuItem_Click(object sender, EventArgs e) {
			if (targetListView.SelectedItems.Count == 0) { return; }
			TextInputForm textInputForm = new TextInputForm();
			textInputForm.Text = "検索用アーティスト入力";

			if (textInputForm.ShowDialog() == DialogResult.OK) {
				// Every selected target gets the same search artist.
				foreach (ListViewItem s in targetListView.SelectedItems) {
					SylaFen.SetArtistForSearch(s.Index, textInputForm.TextInputTextBox.Text);
				}
			}
		}

		// 選択した歌詞対象を削除
		private void RemoveSelectionTargetToolStripMenuItem_Click(object sender, EventArgs e) {
			if (targetListView.SelectedItems.Count == 0) {
				return;
			}
			// Goes from the last selection to the first because each removal also removes the row,
			// shrinking SelectedItems. With rows 2 and 5 selected, 5 goes first, so row 2 still
			// has its index.
			for(int i = targetListView.SelectedItems.Count - 1; i >= 0; --i) {
				SylaFen.RemoveLyricsTarget(targetListView.SelectedItems[i].Index);
			}
		}

		// 設定
		private void SetPreferencesToolStripMenuItem_Click(object sender, EventArgs e) {
			PreferencesForm preferencesForm = new PreferencesForm();
			// The dialog edits a deep copy, so Cancel leaves the live preferences untouched.
			preferencesForm.userPreferences = preferences.DeepCopy();
			if (preferencesForm.ShowDialog() == DialogResult.OK) {
				SylaFen.PreferencesChange pc = SylaFen.ApplyPreferences(preferencesForm.userPreferences, false);
				if (pc.HasFlag(SylaFen.PreferencesChange.mySelectionData)) {
					preferences.NormalizeMySelectionData();
					SylaFen.CreateEnabledLyricsSearchEngineIndecies();
				}
				if (pc.HasFlag(SylaFen.PreferencesChange.lyricsOutput)) {
					// 歌詞ファイル名情報の更新（必要なら歌詞ファイル名の更新）
					UpdateInformationToolStripMenuItem_Click(null, null);
				}
				// Saved at once instead of waiting for the form to close.
				Serialize();
			}
			// マイセレクトの変更も、ダイアログで再読み込みされた歌詞検索エンジンも、結果に関わらずメニューに反映する
			MakeMySelectionMenu();
		}

		// 楽曲タイトル・アーティストのテキストボックス変更時
		private void TitleTextBox_ArtistTextBox_TextChanged(object sender, EventArgs e) {
			// Searching needs a selected target and at least one non-empty box, and is blocked
			// while a search is running.
			if((SylaFen.selectedLyricsTarget != -1) && (titleTextBox.TextLength > 0 || artistTextBox.TextLength > 0)) {
				startCandidateSearchButton.Enabled = !runningCandidateSearch;
			} else {
				startCandidateSearchButton.Enabled = false;
			}
		}

		// タイトル二次情報カットボタン押下時処理
		private void CutTitleButton_Click(object sender, EventArgs e) {
			if(titleTextBox.TextLength == 0) {
				return;
			}
			// The box is changed in place with the title rules, so the next candidate search uses
			// the shortened text.
			titleTextBox.Text = SylaFen.CutSupplementaryInformation(titleTextBox.Text, preferences.titleSupplementarInformation, preferences.buttonTitleCutting);
		}

		// アーティスト二次情報カットボタン押下時処理
		private void CutArtistButton_Click(object sender, EventArgs e) {
			if(artistTextBox.TextLength == 0) {
				return;
			}
			artistTextBox.Text = SylaFen.CutSupplementaryInformation(artistTextBox.Text, preferences.artistSupplementarInformation, preferences.buttonArtistCutting);
		}

		// 歌詞検索エンジントップページブラウズ選択時
		private void TopPageBrowseToolStripMenuItemDropDownItems_Click(object sender, EventArgs e) {
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			// Finds the engine by the menu text; if two engines share a name, the first one wins.
			LyricsSearchEngine lse = SylaFen.lyricsSearchEngineList.First(l => string.Compare(l.name, item.Text) == 0);

			if (lse.topPage.Length > 0) {
				// lyricsSearchEngine に記述したトップページあり
				Process.Start(lse.topPage);
			} else {
				// それ以外は、検索ページから取得したURIを利用
				Uri uri = new Uri(lse.searchUri);
				Process.Start(uri.GetLeftPart(UriPartial.Authority));
			}
		}

		// 選択した歌詞対象情報の更新
		private void UpdateInformationTargetToolStripMenuItem_Click(object sender, EventArgs e) {
			if (targetListView.SelectedItems.Count == 0) { return; }
			try {
				// A missing file stops the update and is shown to the user.
				SylaFen.UpdateLyricsTarget(targetListView.SelectedIndices.Cast<int>());
			} catch(FileNotFoundException) {
				MessageBox.Show("登録されたファイルが見つかりませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// 歌詞対象情報の更新
		private void UpdateInformationToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				// Covers every target, 0 to Count-1; the preferences dialog also calls this after
				// a lyrics-output change.
				SylaFen.UpdateLyricsTarget(Enumerable.Range(0, SylaFen.lyricsTargetList.Count));
			} catch(FileNotFoundException){
				MessageBox.Show("登録されたファイルが見つかりませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// 選択した失敗対象を未取得の状態に戻す
		private void RestoreFailureTargetToolStripMenuItem_Click(object sender, EventArgs e) {
			if (targetListView.SelectedItems.Count == 0) { return; }
			SylaFen.RestoreFailureLyricsTarget(targetListView.SelectedIndices.Cast<int>());
		}

		// 歌詞検索失敗対象を未取得状態に戻す
		private void RestoreFailureToolStripMenuItem_Click(object sender, EventArgs e) {
			SylaFen.RestoreFailureLyricsTarget(Enumerable.Range(0, SylaFen.lyricsTargetList.Count));
		}

		// 終了選択
		private void EndToolStripMenuItem_Click(object sender, EventArgs e) {
			Close();
		}

		// マイセレクトメニュー作成
		void MakeMySelectionMenu() {
			// Index 0 is the all-engines menu and 1 to 5 are the my-selections, matching items 0
			// to 5 of both combo boxes, which must already exist.
			ToolStripMenuItem[] menu = { usingAllToolStripMenuItem, mySelection1ToolStripMenuItem, mySelection2ToolStripMenuItem, mySelection3ToolStripMenuItem, mySelection4ToolStripMenuItem, mySelection5ToolStripMenuItem };
			for (int i = 0; i < 5; ++i) {
				menu[i + 1].Text = preferences.mySelectionName[i];
				autoModeLyricsSearchEngineComboBox.Items[i + 1] = preferences.mySelectionName[i];
				candidateSearchLyricsSearchEngineComboBox.Items[i + 1] = preferences.mySelectionName[i];
			}
			for (int i = 0; i < 6; ++i) {
				menu[i].DropDownItems.Clear();
				// enabledLyricsSearchEngineIndecies must hold six lists, one per menu; each lists
				// the indices of the engines it shows.
				foreach (int j in SylaFen.enabledLyricsSearchEngineIndecies[i]) {
					menu[i].DropDownItems.Add(SylaFen.lyricsSearchEngineList[j].name);
				}
			}
		}

		// 歌詞検索候補リストをクリア
		private void ClearListCandidateToolStripMenuItem_Click(object sender, EventArgs e) {
			SylaFen.ClearLyricsCandidate();
		}

		// 歌詞ファイルリストビューでのキー押下
		private void TargetListView_KeyDown(object sender, KeyEventArgs e) {
			// Ctrl+A selects every row one by one; once two are selected, the selection handler
			// selects no target.
			if(e.KeyCode == Keys.A && e.Control == true) {
				foreach(ListViewItem s in targetListView.Items) {
					s.Selected = true;
				}
			}
			if(e.KeyCode == Keys.Delete) {
				RemoveSelectionTargetToolStripMenuItem_Click(null, null);
			}
		}

		// 対象ファイルのフォルダを開く
		private void OpenTargetFolderTargetToolStripMenuItem_Click(object sender, EventArgs e) {
			if (targetListView.SelectedItems.Count == 0) { return; }
			// Explorer's /select opens the folder with the file highlighted; only the first
			// selected target is used.
			Process.Start("EXPLORER.EXE", "/select, \"" + SylaFen.lyricsTargetList[targetListView.SelectedIndices[0]].fullPath + "\"");
		}

		// Google検索を行う
		private void SearchOnGoogleTargetToolStripMenuItem_Click(object sender, EventArgs e) {
			if (targetListView.SelectedItems.Count == 0) { return; }
			var target = SylaFen.lyricsTargetList[targetListView.SelectedIndices[0]];
			string searchString = target.title + " " + target.Artist;
			// UrlEncode turns the space into '+', so title "Song" and artist "Band" become
			// q=Song+Band.
			Process.Start("https://www.google.com/search?q=" + HttpUtility.UrlEncode(searchString));
		}

		// 歌詞テキストボックスドラッグイン
		private void LyricsTextBox_DragEnter(object sender, DragEventArgs e) {
			if (runningAutoMode || runningCandidateSearch || lyricsRequestCount > 0) { return; }

			// Only link drags are accepted; plain text and file drops are refused, and so is any
			// drag while a job runs.
			if (e.Data.GetDataPresent("UniformResourceLocator")) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		// 歌詞テキストボックスドラッグドロップ
		private async void LyricsTextBox_DragDrop(object sender, DragEventArgs e) {
			// Reads the Text format of a drag that DragEnter accepted for its link format, then
			// loads lyrics from it like the URI button.
			await ReadLyricsFromUri(e.Data.GetData(DataFormats.Text).ToString());
		}
	}
}
