/*
 * Holds the program's shared state in static fields and drives it. Music and cue files become
 * LyricsTarget entries in lyricsTargetList, and lyrics search engines are loaded from definition
 * files into lyricsSearchEngineList. Candidate searches, auto mode and lyrics requests then run
 * those engines against the targets. Views learn of each change only through the notify delegates,
 * and messages go out through writeLog, so these delegates must be set before any loading or
 * searching starts. Parallel work uses a fixed number of worker tasks that claim items with
 * Interlocked.Exchange, and a target's status changes only under its ExclusiveControl lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Shell32;

namespace SylaFen
{
	public static class SylaFen
	{
		/// <summary>
		/// Cached once; ValidateFileName swaps each of these characters for '_'.
		/// </summary>
		static private Char[] invalidChars = Path.GetInvalidFileNameChars();

		/// <summary>
		/// ApplyPreferences replaces this whole object when new preferences are given; every other
		/// method reads its settings from here.
		/// </summary>
		static public Preferences preferences = new Preferences();

		static public List<LyricsTarget> lyricsTargetList = new List<LyricsTarget>();
		/// <summary>
		/// -2 (ANONYMOUS_INDEX) selects anonymousLyricsTarget; several methods treat -1 as no
		/// selection and return early.
		/// </summary>
		static public int selectedLyricsTarget = ANONYMOUS_INDEX;
		/// <summary>
		/// -1 means no candidate is selected, and RequestLyrics then does nothing.
		/// </summary>
		static public int selectedLyricsCandidate = -1;

		static public List<LyricsSearchEngine> lyricsSearchEngineList = new List<LyricsSearchEngine>();
		static public string lyricsSearchEngineFolder;

		/// <summary>
		/// Selection numbers: 0 uses all enabled engines and 1 to 5 pick a list from
		/// enabledLyricsSearchEngineIndecies. For candidate search, a value of 6 or more picks the
		/// single engine at that value minus 6.
		/// </summary>
		static public int selectedAutoModeMySelection = -1;
		static public int selectedCandidateSearchMySelection = -1;

		/// <summary>
		/// Target used when no list entry is selected. CheckViability also runs its probes against
		/// it, so its candidate list is cleared afterwards.
		/// </summary>
		static public LyricsTarget anonymousLyricsTarget = new LyricsTarget();

		/// <summary>
		/// Index 0 holds the engines enabled in selection 0, and indices 1 to 5 hold subsets of it;
		/// CreateEnabledLyricsSearchEngineIndecies rebuilds all of them.
		/// </summary>
		static public List<List<int>> enabledLyricsSearchEngineIndecies = new List<List<int>>();

		/// <summary>
		/// Null until the first folder read. After that it holds one ability per loaded engine, so
		/// a re-read keeps the ability object of each engine whose name matches.
		/// </summary>
		static public List<LyricsSearchEngineAbility> lyricsSearchEngineAbilitieList = null;


#region メソッド - 初期化
		/// <summary>
		/// Sets the anonymous target's text fields to empty strings, so placeholder filling and
		/// formatting on it work on empty text instead of null.
		/// </summary>
		static public void Initialize()
		{
			anonymousLyricsTarget.fullPath = "";
			anonymousLyricsTarget.fileName = "";
			anonymousLyricsTarget.title = "";
			anonymousLyricsTarget.artist = "";
			anonymousLyricsTarget.album = "";
			anonymousLyricsTarget.trackNumber = "";
		}
#endregion



		/// <summary>
		/// -2 rather than -1, so it stays distinct from the no-selection value -1.
		/// </summary>
		public const Int32 ANONYMOUS_INDEX = -2;

		/// <summary>
		/// Invoked without a null check throughout, so it must be assigned before any method here
		/// runs.
		/// </summary>
		static public Action<LogType, String> writeLog;

		public enum LogType
		{
			error,
			warning,
			notification,
			investigation
		}

		/// <summary>
		/// Like writeLog, each view delegate is called directly and must be set before targets or
		/// engines are loaded.
		/// </summary>
		static public Action<LyricsTargetsChange, Int32> notifyLyricsTargetView;
		static public Action<LyricsCandidateChange, Int32, Int32> notifyLyricsCandidateView;
		static public Action<LyricsSearchEngineChange, Int32> notifyLyricsSearchEngineView;

		public enum LyricsTargetsChange
		{
			added,			// 1行追加  index = 追加位置
			selected,        // 1行選択  index = 行位置
			modified,      // 1行修正  index = 修正位置
			statusChanged, // 1行修正  index = 修正位置
			removed,       // 1行削除  index = 削除位置
			cleared        // 全行削除 index = 0
		}

		/// <summary>
		/// NotifyCandidateFound sends standedFor when an engine reports a find and update
		/// otherwise. requested follows a lyrics request, and cleared follows ClearLyricsCandidate.
		/// </summary>
		public enum LyricsCandidateChange
		{
			standedFor,
			selected,
			requested,
			cleared,
			update
		}

		public enum LyricsSearchEngineChange
		{
			listed,
			modified
		}




#region メソッド - 読み込み関連
		/// <summary>
		/// Opens each path as a file or a folder. A null filters array accepts every file;
		/// otherwise a file is taken only when its name ends with one of the filters, ignoring
		/// case, so ".mp3" accepts "Song.MP3". Paths that are neither a file nor a folder are
		/// logged and skipped.
		/// </summary>
		static public void OpenFilePaths(String[] filePaths, String[] filters)
		{

			foreach (String filePath in filePaths) {
				if (File.Exists(filePath)) {
					if (filters == null || filters.Any(filter => filePath.EndsWith(filter, StringComparison.OrdinalIgnoreCase))) {
						OpenCueOrMusicFile(filePath);
					}
				} else if (Directory.Exists(filePath)) {
					OpenFolder(filePath, filters);
				} else {
					SylaFen.writeLog(LogType.error, "音楽ファイルの読み込みに失敗しました。\r\n" + filePath);
				}
			}
		}

		/// <summary>
		/// The extension check ignores case, so "a.CUE" is parsed as a cue sheet; every other file
		/// is read through shell metadata.
		/// </summary>
		static public void OpenCueOrMusicFile(String file)
		{
			if (String.Compare(Path.GetExtension(file), ".cue", true) == 0) {
				OpenCueFile(file, AppendLyricsTarget);
			} else {
				OpenMusicFile(file);
			}
		}


		/// <summary>
		/// Collects the files of one folder and, when readingSubfolder is set, recurses into each
		/// subfolder with the same filters.
		/// </summary>
		static public void OpenFolder(String filePath, String[] filters)
		{
			IEnumerable<String> files = null;

			// With notReadingWithCue set, a folder that holds cue sheets is read only through
			// those sheets, and filters are not applied to them. A folder without cue sheets falls
			// back to the filtered listing.
			if (preferences.notReadingWithCue) {
				files = Directory.EnumerateFiles(filePath, "*.cue");
				if (files.Count() == 0) files = null;
			}

			if (files == null) {
				// A null filter list means no filtering, as in OpenFilePaths.
				files = Directory.EnumerateFiles(filePath, "*")
								.Where(file => filters == null || filters.Any(filter => file.EndsWith(filter, StringComparison.OrdinalIgnoreCase)));
			}

			foreach (String file in files) {
				OpenCueOrMusicFile(file);
			}


			if (preferences.readingSubfolder) {
				foreach (String directory in Directory.EnumerateDirectories(filePath)) {
					OpenFolder(directory, filters);
				}
			}
		}


		/// <summary>
		/// Parses a cue sheet line by line and calls register once per track with path, true, track
		/// title, track artist, disc title as album, and track number. A track is registered when
		/// the next TRACK line appears, and the last one after the loop. Passing register in lets
		/// UpdateLyricsTarget reuse this parser to update existing entries instead of appending.
		/// </summary>
		static public void OpenCueFile(String filePath, Action<String, Boolean, String, String, String, String> register)
		{
			String[] lines;
			// In auto mode GetCode picks the encoding. Splitting on both CR and LF, with empty
			// entries removed, treats CRLF, LF and CR line ends alike.
			if (preferences.cueEncoding == Preferences.FileEncoding.auto) {
				String file = OpenFileAutoEncording(filePath);
				lines = file.Split(new char[] { '\r', '\n' },
					StringSplitOptions.RemoveEmptyEntries);
			} else {
				lines = File.ReadAllLines(filePath, Preferences.GetEncoding(preferences.cueEncoding));
			}

			String commonArtist = "";
			String commonTitle = "";
			String title = "";
			String artist = "";
			String trackNumber = "";



			foreach (String line in lines) {
				// Comment lines are skipped even when indented.
				if (line.TrimStart().StartsWith("REM ")) {
					continue;
				}

				// 曲全体のアーティスト
				if (line.StartsWith("PERFORMER ")) {
					// Only unindented PERFORMER lines reach here. The keyword and its space are
					// cut and all double quotes removed, so PERFORMER "A B" gives A B.
					commonArtist = line.Substring(10).Replace("\"", "");
					continue;
				}

				// 曲全体のタイトル
				if (line.StartsWith("TITLE ")) {
					// The unindented TITLE is the disc title, which is later passed as the album.
					commonTitle = line.Substring(6).Replace("\"", "");
					continue;
				}

				// 曲の番号
				if (line.StartsWith("  TRACK ")) {
					// A previous track is still pending, so it is registered now; a track without
					// its own PERFORMER takes the disc performer. Only the artist is reset here.
					if (trackNumber.Length > 0) {
						if (artist.Length == 0) artist = commonArtist;
						register(filePath, true, title, artist, commonTitle, trackNumber);
						artist = "";
					}

					// Takes the two characters after the eight-character prefix, so "  TRACK 03
					// AUDIO" gives "03"; the line must be at least ten characters long. No
					// continue follows, but a TRACK line matches none of the later tests.
					trackNumber = line.Substring(8, 2);
				}

				// 曲のタイトル
				if (line.StartsWith("    TITLE ")) {
					// Track-level lines are recognised by their four-space indent.
					title = line.Substring(10).Replace("\"", "");
					continue;
				}

				// 曲のアーティスト
				if (line.StartsWith("    PERFORMER ")) {
					artist = line.Substring(14).Replace("\"", "");
					continue;
				}
			}

			// Registers the last track. A sheet with no TRACK lines still gets one register call,
			// with an empty track number.
			if (artist.Length == 0) artist = commonArtist;
			register(filePath, true, title, artist, commonTitle, trackNumber);
		}

		/// <summary>
		/// Reads the whole file as bytes and picks an encoding with GetCode, using Encoding.Default
		/// when GetCode returns null. It then strips a leading byte order mark character. A missing
		/// file or folder is logged and yields an empty string; other IO errors propagate.
		/// </summary>
		static public String OpenFileAutoEncording(String filePath)
		{
			String stringData = "";
			try {
				using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
					Byte[] byteData = new Byte[fileStream.Length];

					fileStream.Read(byteData, 0, byteData.Length);

					stringData = (SylaFen.GetCode(byteData) ?? Encoding.Default).GetString(byteData).TrimStart('\uFEFF');
				}
			} catch (IOException e)
			when (e is FileNotFoundException || e is DirectoryNotFoundException) {
				writeLog(LogType.error, "歌詞ファイルを開くことができませんでした\r\n" + e.Message);
			}

			return stringData;
		}

		/// <summary>
		/// Reads tags through the Windows shell and appends a non-cue target; AppendLyricsTarget
		/// drops it when both title and artist are empty.
		/// </summary>
		static public void OpenMusicFile(String filePath)
		{
			GetDetailsOf(filePath, out String title, out String artist, out String album, out String trackNumber);

			AppendLyricsTarget(filePath,
				false,
				title,
				artist,
				album,
				trackNumber
			);
		}



		/// <summary>
		/// Opens the file's folder through the shell object and reads four fixed detail columns
		/// into title, artist, album and track number. UpdateLyricsTarget calls it again to refresh
		/// tags.
		/// </summary>
		[STAThread]
		static private void GetDetailsOf(String filePath, out String title, out String artist, out String album, out String trackNumber)
		{
			dynamic shellApp = new Shell();
			Folder folder = shellApp.NameSpace(Path.GetDirectoryName(filePath));
			FolderItem folderItem = folder.ParseName(Path.GetFileName(filePath));
			title = folder.GetDetailsOf(folderItem, 21);
			artist = folder.GetDetailsOf(folderItem, 13);
			album = folder.GetDetailsOf(folderItem, 14);
			trackNumber = folder.GetDetailsOf(folderItem, 26);
		}

		/// <summary>
		/// Adds a new target and tells the view its index, which is always the last position in the
		/// list.
		/// </summary>
		static private void AppendLyricsTarget(
			String filePath,
			Boolean isCue,
			String title,
			String artist,
			String album,
			String trackNumber)
		{
			// プロパティ欄にタイトルやアーティストが全くなければ、その音楽ファイルはスキップする
			if (title.Length == 0 && artist.Length == 0) return;

			// リストに同じ音楽ファイルの同じトラック番号があってはならない
			Boolean existing = lyricsTargetList.Any(
				l => (l.fullPath == filePath && l.trackNumber == trackNumber));
			if (existing) return;

			LyricsTarget lyricsTarget = new LyricsTarget(
				filePath, isCue, title, artist, album, trackNumber
			);

			lyricsTargetList.Add(lyricsTarget);

			notifyLyricsTargetView(
				LyricsTargetsChange.added, lyricsTargetList.Count() - 1);
		}
#endregion


#region メソッド - 歌詞検索エンジン関連
		/// <summary>
		/// Measures the response of each listed engine, using one random eight-character string for
		/// all of them. Workers start at indices 0, 1, 2 and so on and walk forward;
		/// Interlocked.Exchange marks an index as taken, so the first worker to reach an engine
		/// measures it. With 3 workers and 5 engines, worker 0 may measure 0, 3 and 4 while the
		/// others skip taken indices. A thread count of 0 starts no worker.
		/// </summary>
		static public async Task MeasureResponseSpeed(IEnumerable<Int32> indices, CancellationTokenSource source)
		{
			String password = System.Web.Security.Membership.GeneratePassword(8, 0);
			// Used only to label communication errors in the log.
			LyricsTarget lyricsTarget = anonymousLyricsTarget;
			List<Int32> lyricsSearchEngineIndecies = new List<Int32>(indices);
			Int32[] executions = new Int32[lyricsSearchEngineIndecies.Count];

			await Task.WhenAll(Enumerable.Range(0, preferences.candidateSearchThreadCount)
				.Select(x => Task.Run(async () => {
					Int32 lyricsSearchEngineIndex = x;
					while (lyricsSearchEngineIndex < lyricsSearchEngineIndecies.Count) {

						LyricsSearchEngine lyricsSearchEngine =
							lyricsSearchEngineList[lyricsSearchEngineIndecies[lyricsSearchEngineIndex]];

						if (Interlocked.Exchange(
							ref executions[lyricsSearchEngineIndex], 1) == 0
						) {
							try {
								await lyricsSearchEngine.MeasureResponseSpeed(password, source.Token);
							} catch (TaskCanceledException) {
							} catch (AggregateException e) {
								// Cancellation is swallowed, and HTTP failures, alone or wrapped
								// in an AggregateException, are logged before the worker moves on.
								// Any other exception fails the whole WhenAll.
								AnalyzeAggregateException(lyricsSearchEngine, lyricsTarget, e);
							} catch (HttpRequestException e) {
								ReportHttpRequestException(lyricsSearchEngine, lyricsTarget, e);
							} catch (Exception e) { throw; }
						}

						// Checked after every index, so a cancelled worker stops before claiming
						// another engine.
						if (source.IsCancellationRequested) break;

						lyricsSearchEngineIndex++;
					}
				}))
			);
		}


		/// <summary>
		/// Probes each listed engine by searching for titleForViability on the anonymous target
		/// and, when a candidate index comes back, requesting that candidate's lyrics. The engine's
		/// viable becomes life when the request succeeded and death otherwise, including when
		/// nothing was found or a logged HTTP error occurred. Workers share the engines the same
		/// way as in MeasureResponseSpeed.
		/// </summary>
		static public async Task CheckViability(
			IEnumerable<Int32> indices,
			String titleForViability, CancellationTokenSource source)
		{
			LyricsTarget lyricsTarget = anonymousLyricsTarget;
			List<Int32> lyricsSearchEngineIndecies = new List<Int32>(indices);
			Int32[] executions = new Int32[indices.Count()];

			await Task.WhenAll(Enumerable.Range(0, preferences.candidateSearchThreadCount)
				.Select(x => Task.Run(async () => {
					Int32 lyricsSearchEngineIndex = x;
					while (lyricsSearchEngineIndex < lyricsSearchEngineIndecies.Count) {
						if (Interlocked.Exchange(
							ref executions[lyricsSearchEngineIndex], 1) == 0
						) {

							LyricsSearchEngine lyricsSearchEngine =
								lyricsSearchEngineList[lyricsSearchEngineIndecies[lyricsSearchEngineIndex]];

							Int32 match = ANONYMOUS_INDEX;
							Boolean requested = false;

							// Reset to none before the probe. A cancelled probe breaks out before
							// the result is written, so that engine stays at none rather than
							// death.
							lyricsSearchEngine.ability.viable = LyricsSearchEngineAbility.Viability.none;

							try {
								// Passes an empty artist, no auto-request, no logging and no found
								// callback; the final true is passed on to the engine.
								if ((match = await lyricsSearchEngine.SearchCandidate(
									titleForViability, "", anonymousLyricsTarget,
									false, false, source.Token,
									ANONYMOUS_INDEX, null, true))
								>= 0) {
									requested = await lyricsTarget.lyricsCandidateList[match].RequestLyrics(
										false, source.Token);
								}
							} catch (TaskCanceledException) {
							} catch (AggregateException e) {
								AnalyzeAggregateException(lyricsSearchEngine, lyricsTarget, e);
							} catch (HttpRequestException e) {
								ReportHttpRequestException(lyricsSearchEngine, lyricsTarget, e);
							} catch (Exception e) { throw; }

							if (source.IsCancellationRequested) break;

							lyricsSearchEngine.ability.viable = (requested) ?
								LyricsSearchEngineAbility.Viability.life : LyricsSearchEngineAbility.Viability.death;
						}
						lyricsSearchEngineIndex++;
					}
				}))
			);

			// Probe candidates were added to the shared anonymous target, so they are removed once
			// every worker has finished.
			anonymousLyricsTarget.lyricsCandidateList.Clear();
		}

		/// <summary>
		/// Fetches lyrics from a song page address entered directly. Returns null when the text is
		/// not an absolute URI, when no engine's searchUri or topPage has the same host, when the
		/// engine's songIdFromUri pattern does not match, or when the request fails. Otherwise the
		/// lyrics are formatted for the selected target, or for the anonymous target when nothing
		/// is selected.
		/// </summary>
		static public async Task<String> ReadLyricsFromUri(String uri, String title, String artist)
		{
			Uri songUri;
			try {
				songUri = new Uri(uri, UriKind.Absolute);
			} catch (Exception e) {
				return null;
			}

			LyricsSearchEngine lyricsSearchEngine = lyricsSearchEngineList.FirstOrDefault (
				l => new String[] { l.searchUri, l.topPage }
					.Any(s => s.Length != 0 && new Uri(s).Host == songUri.Host));
			if (lyricsSearchEngine == null) return null;

			LyricsCandidate lyricsCandidate = new LyricsCandidate();
			lyricsCandidate.searchedTitle = title;
			lyricsCandidate.searchedArtist = artist;
			lyricsCandidate.songUri = songUri.ToString();
			// The candidate is built by hand with a partial match level, because no search
			// produced it.
			lyricsCandidate.lyricsMatchLevel = LyricsCandidate.LyricsMatchLevel.partialTitlePartialArtist;
			lyricsCandidate.lyricsSearchEngine = lyricsSearchEngine;

			// When the engine defines how to read a song ID from a page address, capture group 1
			// of that pattern becomes songId.
			if (lyricsSearchEngine.songIdFromUri.Length > 0) {
				Match match = RegexLyricsSearchEngine.MatchRegexAndWriteLog(
					uri, lyricsSearchEngine.songIdFromUri, "SongIdFromUri", true, RegexOptions.Singleline);
				if (!match.Success) return null;
				lyricsCandidate.songId = match.Groups[1].Value;
			}

			// This is a fresh source whose token is never cancelled, so the request runs to
			// completion.
			CancellationTokenSource source = new CancellationTokenSource();
			if (await lyricsSearchEngine.RequestLyrics(
				lyricsCandidate, true, source.Token) == false
			) return null;

			// -1 maps to the anonymous target, because GetLyricsTarget accepts ANONYMOUS_INDEX but
			// not -1.
			LyricsTarget lyricsTarget = GetLyricsTarget(selectedLyricsTarget == -1 ? ANONYMOUS_INDEX : selectedLyricsTarget);

			return lyricsCandidate.GetFormattedBody(lyricsTarget);
		}

		/// <summary>
		/// Reloads every .txt definition file in lyricsSearchEngineFolder. The engine list is
		/// cleared first, so after a false return it may be empty or partial. Returns false when
		/// the folder is missing, holds no .txt file, or no file could be read; otherwise it
		/// returns true only when every file was read.
		/// </summary>
		static public Boolean ReadLyricsSearchEnginesFromFolder()
		{
			List<LyricsSearchEngineAbility> lyricsSearchEngineAbilities
				= new List<LyricsSearchEngineAbility>();

			lyricsSearchEngineList.Clear();

			if (!Directory.Exists(lyricsSearchEngineFolder)) return false;

			IEnumerable<String> files = Directory.EnumerateFiles(lyricsSearchEngineFolder, "*.txt");
			if (files.Count() == 0) return false;	// フォルダに歌詞検索エンジン定義ファイルがない→false

			Boolean completeRead = true;
			foreach (String file in files) {
				LyricsSearchEngine lyricsSearchEngine = LyricsSearchEngine.ReadFromFile(file);
				if (lyricsSearchEngine != null) {
					lyricsSearchEngineList.Add(lyricsSearchEngine);
					// SetTimeOut is applied right after loading; ApplyPreferences calls it again
					// on every engine when the timeout or connection limit changes.
					lyricsSearchEngine.SetTimeOut();
				} else {
					completeRead = false;
					continue;
				}

				LyricsSearchEngineAbility lyricsSearchEngineAbility;
				// Reuses the ability object from the previous read for an engine with the same
				// name, ignoring case, so its score and viability carry over; a new engine gets a
				// fresh ability. Abilities of engines that no longer load are dropped when the
				// list is replaced below.
				if (lyricsSearchEngineAbilitieList == null
					|| (lyricsSearchEngineAbility = lyricsSearchEngineAbilitieList
						.FirstOrDefault(l => String.Compare(l.name, lyricsSearchEngine.name, true) == 0)) == null
				) {
					lyricsSearchEngineAbility = new LyricsSearchEngineAbility {
						name = lyricsSearchEngine.name
					};
				}
				lyricsSearchEngineAbilities.Add(lyricsSearchEngineAbility);
				lyricsSearchEngine.ability = lyricsSearchEngineAbility;
			}

			lyricsSearchEngineAbilitieList = lyricsSearchEngineAbilities;

			// 歌詞検索エンジン定義ファイルを 一つも読み込めなかった
			if (lyricsSearchEngineList.Count == 0) return false;

			// The view is notified only when at least one engine loaded.
			notifyLyricsSearchEngineView(LyricsSearchEngineChange.listed, 0);

			return completeRead;	// 全ての歌詞検索エンジン定義ファイルを読み込めた→true
		}



		static private void SetLyricsSearchEnginesTimeOut()
		{
			lyricsSearchEngineList.ForEach(l => l.SetTimeOut());
		}
#endregion


#region メソッド - 初期設定[Preferences]
		[Flags]
		public enum PreferencesChange {
			mySelectionName = 0x1,
			mySelectionData = 0x2,
			lyricsOutput = 0x4
		}

		/// <summary>
		/// Compares the new preferences with the current ones, installs them, and reapplies
		/// process-wide network and thread-pool settings. The returned flags tell the caller which
		/// views to rebuild. With firstTime set or newPreferences null, timeouts are always
		/// reapplied. The first call also reports both selection flags, and a null newPreferences
		/// keeps the current preferences and reports no change.
		/// </summary>
		static public PreferencesChange ApplyPreferences(Preferences newPreferences, Boolean firstTime = false)
		{
			Boolean redoTimeOut = false;
			Boolean redoConnectionLimit = false;

			if (newPreferences == null | firstTime) {
				redoTimeOut = true;
			} else {
				if (newPreferences.timeOut != preferences.timeOut) {
					redoTimeOut = true;
				}
				if (newPreferences.connectionLimit != preferences.connectionLimit) {
					redoConnectionLimit = true;
				}
			}

			PreferencesChange preferencesChange = 0;
			if (!firstTime && newPreferences != null) {
				// Five selection names are compared; the first difference sets the flag and stops
				// the loop.
				for (Int32 n = 0; n < 5; n++) {
					if (String.Compare(
						preferences.mySelectionName[n], newPreferences.mySelectionName[n]) != 0
					) {
						preferencesChange |= PreferencesChange.mySelectionName;
						break;
					}
				}

				// Six selection lists are compared, first by length and then entry by entry, by
				// name ignoring case and by enabled state. For example, lists of equal length
				// where entry 2 of list 3 was switched off set mySelectionData.
				for (Int32 n = 0; n < 6; n++) {
					if (preferences.mySelectionData[n].Count != newPreferences.mySelectionData[n].Count) {
						preferencesChange |= PreferencesChange.mySelectionData;
						break;
					}

					Int32 m = 0;
					for (; m < preferences.mySelectionData[n].Count; m++) {
						if (String.Compare(
							preferences.mySelectionData[n][m].name, newPreferences.mySelectionData[n][m].name, true) != 0
							|| preferences.mySelectionData[n][m].enabled != newPreferences.mySelectionData[n][m].enabled
						) {
							preferencesChange |= PreferencesChange.mySelectionData;
							break;
						}
					}
					// m stops short of the count only when the inner loop broke on a difference.
					if (m != preferences.mySelectionData[n].Count) break;	// ここでのbreakは、外側のforのbreak
				}

				// A change to the save folder or to either file-name template, ignoring case,
				// means output paths must be recomputed.
				if (String.Compare(
					newPreferences.lyricsSaveFolder, preferences.lyricsSaveFolder, true) != 0
				) {
					preferencesChange |= PreferencesChange.lyricsOutput;
				}
				if (String.Compare(
					newPreferences.musicLyricsFileName, preferences.musicLyricsFileName, true) != 0
				) {
					preferencesChange |= PreferencesChange.lyricsOutput;
				}
				if (String.Compare(
					newPreferences.cueLyricsFileName, preferences.cueLyricsFileName, true) != 0
				) {
					preferencesChange |= PreferencesChange.lyricsOutput;
				}
			} else if (firstTime) {
				preferencesChange = PreferencesChange.mySelectionName | PreferencesChange.mySelectionData;
			}

			if (newPreferences != null) {
				preferences = newPreferences;
			}
			// Applied on every call, even when unchanged, because ServicePointManager settings are
			// process-wide.
			ServicePointManager.DefaultConnectionLimit = preferences.connectionLimit;

			// A changed connection limit also triggers SetTimeOut on every engine.
			if (redoTimeOut || redoConnectionLimit) {
				SetLyricsSearchEnginesTimeOut();
			}

			// With usingTls10 set, TLS 1.0, 1.1 and 1.2 are all allowed; otherwise the operating
			// system default is used.
			if (preferences.usingTls10) {
				ServicePointManager.SecurityProtocol
					= SecurityProtocolType.Tls
					| SecurityProtocolType.Tls11
					| SecurityProtocolType.Tls12;
			} else {
				ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			}

			ThreadPool.GetMinThreads(out _, out Int32 minCompletionPortThreads);
			// The minimum worker-thread count is raised to the sum of auto-mode and
			// candidate-search workers plus one, so 4 and 3 give 8. The I/O completion-port
			// minimum stays as it was.
			ThreadPool.SetMinThreads(preferences.autoModeThreadCount + preferences.candidateSearchThreadCount + 1 /*スレッドプールは以下の非同期ラムダ式でも利用される*/, minCompletionPortThreads);

			return preferencesChange;
		}
#endregion



		/// <summary>
		/// Writes formattedBody to the target's lyricsFullPath in the configured saving encoding,
		/// creating the folder when needed. The path is read under the read lock and the existence
		/// flag is set under the write lock, but no lock is held during the write itself. On a
		/// write error it logs and returns false without touching the status; on success it sets
		/// existence and notifies the view.
		/// </summary>
		static public Boolean SaveLyrics(Int32 index, String formattedBody)
		{
			LyricsTarget lyricsTarget = GetLyricsTarget(index);

			String filePath;
			try {
				lyricsTarget.ExclusiveControl.EnterReadLock();
				filePath = lyricsTarget.lyricsFullPath;
			} finally {
				lyricsTarget.ExclusiveControl.ExitReadLock();
			}

			String folder = Path.GetDirectoryName(filePath);
			try {
				if (!Directory.Exists(folder)) {
					Directory.CreateDirectory(folder);
				}

				File.WriteAllText(filePath, formattedBody, Preferences.GetEncoding(preferences.savingLyricsEncoding));
			} catch (Exception e) {
				writeLog(LogType.error, "歌詞ファイルの書き込みに失敗しました\r\n" + e.Message);
				return false;
			}

			try {
				lyricsTarget.ExclusiveControl.EnterWriteLock();
				lyricsTarget.status |= LyricsTarget.LyricsTargetStatus.existence;
			} finally {
				lyricsTarget.ExclusiveControl.ExitWriteLock();
			}

			notifyLyricsTargetView(
				SylaFen.LyricsTargetsChange.statusChanged, index);

			return true;
		}


		/// <summary>
		/// Builds one list row per candidate of the target under its read lock, or returns null
		/// when there are none. Every row shows the match-level text. Only candidates at
		/// sameTitlePartialArtist or above in the enum order also show searched title, artist,
		/// first line and engine name.
		/// </summary>
		static public System.Windows.Forms.ListViewItem[] ListUpCandidate(Int32 index)
		{
			LyricsTarget lyricsTarget = GetLyricsTarget(index);

			System.Windows.Forms.ListViewItem[] listViewItems = null;
			try {
				lyricsTarget.ExclusiveControl.EnterReadLock();
				if (lyricsTarget.lyricsCandidateList.Count > 0) {
					listViewItems = new System.Windows.Forms.ListViewItem[lyricsTarget.lyricsCandidateList.Count];

					for (Int32 j = 0; j < lyricsTarget.lyricsCandidateList.Count; j++) {
						System.Windows.Forms.ListViewItem listViewItem =
							new System.Windows.Forms.ListViewItem(
								LyricsCandidate.matchLevelStrings[lyricsTarget.lyricsCandidateList[j].lyricsMatchLevel]);

						if (lyricsTarget.lyricsCandidateList[j].lyricsMatchLevel
							>= LyricsCandidate.LyricsMatchLevel.sameTitlePartialArtist
						) {
							listViewItem.SubItems.Add(
								lyricsTarget.lyricsCandidateList[j].searchedTitle);
							listViewItem.SubItems.Add(
								lyricsTarget.lyricsCandidateList[j].searchedArtist);
							listViewItem.SubItems.Add(
								lyricsTarget.lyricsCandidateList[j].firstLine);
							listViewItem.SubItems.Add(
								lyricsTarget.lyricsCandidateList[j].lyricsSearchEngine.name);
						}

						listViewItems[j] = listViewItem;
					}
				}
			} finally {
				lyricsTarget.ExclusiveControl.ExitReadLock();
			}

			return listViewItems;
		}

		/// <summary>
		/// Selecting the anonymous target before sending cleared lets the view see the selection
		/// change first; because the list is now empty, SelectLyricsTarget also clears the
		/// anonymous candidates.
		/// </summary>
		static public void ClearLyricsTarget()
		{
			lyricsTargetList.Clear();
			SelectLyricsTarget(ANONYMOUS_INDEX);
			notifyLyricsTargetView(
					SylaFen.LyricsTargetsChange.cleared, 0);
		}

		/// <summary>
		/// Walks backwards so each removal only shifts entries already visited. With targets a, b
		/// and c where a and c have lyrics, c is removed at 2 and then a at 0, and b is not
		/// skipped.
		/// </summary>
		static public void RemoveExistingLyricsTarget()
		{
			for (Int32 j = lyricsTargetList.Count() - 1; j >= 0; j--) {
				if (lyricsTargetList[j].status.HasFlag(LyricsTarget.LyricsTargetStatus.existence)) {
					RemoveLyricsTarget(j);
				}
			}
		}

		/// <summary>
		/// Notifies the view with the currently selected target; an index of -1 deselects.
		/// </summary>
		static internal void SelectLyricsCandidate(Int32 index)
		{
			SylaFen.selectedLyricsCandidate = index;

			notifyLyricsCandidateView(
				SylaFen.LyricsCandidateChange.selected,
				SylaFen.selectedLyricsTarget,
				SylaFen.selectedLyricsCandidate);
		}


		/// <summary>
		/// An empty list forces the anonymous target whatever index is passed. When the anonymous
		/// target is chosen, its candidates are cleared after the view is notified.
		/// </summary>
		static public void SelectLyricsTarget(Int32 index)
		{
			if (lyricsTargetList.Count() == 0) {
				index = ANONYMOUS_INDEX;
			}

			selectedLyricsTarget = index;

			notifyLyricsTargetView(
				SylaFen.LyricsTargetsChange.selected, index);

			if (selectedLyricsTarget == ANONYMOUS_INDEX) {
				anonymousLyricsTarget.lyricsCandidateList.Clear();
			}
		}

		/// <summary>
		/// Stores the artist text to search with for list entry index and tells the view the row
		/// changed; index must be a list index, not ANONYMOUS_INDEX.
		/// </summary>
		static public void SetArtistForSearch(Int32 index, String artistForSearch)
		{
			lyricsTargetList[index].artistForSearch = artistForSearch;

			notifyLyricsTargetView(
					SylaFen.LyricsTargetsChange.modified, index);
		}

		/// <summary>
		/// Reads the status under the target's read lock; index must be a list index.
		/// </summary>
		static public void GetLyricsTargetStatus(Int32 index, out LyricsTarget.LyricsTargetStatus status)
		{
			try {
				lyricsTargetList[index].ExclusiveControl.EnterReadLock();
				status = lyricsTargetList[index].status;
			} finally {
				lyricsTargetList[index].ExclusiveControl.ExitReadLock();
			}
		}

		static public void SelectAutoModeMySelection(Int32 selectedIndex)
		{
			selectedAutoModeMySelection = selectedIndex;
		}

		static public void SelectCandidateSearchMySelection(Int32 selectedIndex)
		{
			selectedCandidateSearchMySelection = selectedIndex;
		}

		/// <summary>
		/// Selections 0 to 5 are engine groups, so only a single-engine selection reloads.
		/// Selection 8, for example, reloads engine 2 and then revalidates it, which may show a
		/// message box.
		/// </summary>
		static public void ReloadLyricsSearchEngine()
		{
			if (selectedCandidateSearchMySelection < 6) return;	// 0(全て利用)から5(歌詞エンジン全体の優先度)

			lyricsSearchEngineList[selectedCandidateSearchMySelection - 6].Reload();

			ValidateSearchEngine(lyricsSearchEngineList[selectedCandidateSearchMySelection - 6]);
		}

		/// <summary>
		/// Runs a candidate search for the selected target. The target is claimed by setting
		/// runningCandidateSearch under the upgradeable lock, and the search is refused when auto
		/// mode or another candidate search holds it. A single engine is searched with logging; a
		/// group is searched in parallel, and the first worker to find a match cancels the rest. A
		/// match is then requested with a fresh token and saved when configured.
		/// </summary>
		static public async Task SearchCandidate(
			String title,
			String artist,
			Boolean logging,
			CancellationTokenSource source)
		{
			if (source.IsCancellationRequested) return;

			Boolean failure = false;
			// -1 means nothing is selected; the anonymous target (-2) can still be searched.
			if (SylaFen.selectedLyricsTarget == -1) return;

			Int32 index = SylaFen.selectedLyricsTarget;
			LyricsTarget lyricsTarget = SylaFen.GetLyricsTarget(index);

			try {
				// The upgradeable lock makes the check and the set one step, so two callers cannot
				// both claim the target.
				lyricsTarget.ExclusiveControl.EnterUpgradeableReadLock();

				if ((lyricsTarget.status & (LyricsTarget.LyricsTargetStatus.runningAutoMode | LyricsTarget.LyricsTargetStatus.runningCandidateSearch)) == 0) {
					try {
						lyricsTarget.ExclusiveControl.EnterWriteLock();
						lyricsTarget.status |= LyricsTarget.LyricsTargetStatus.runningCandidateSearch;
					} finally {
						lyricsTarget.ExclusiveControl.ExitWriteLock();
					}

					notifyLyricsTargetView(
						SylaFen.LyricsTargetsChange.statusChanged, index);
				} else {
					failure = true;
				}
			} finally {
				lyricsTarget.ExclusiveControl.ExitUpgradeableReadLock();
			}

			if (failure) return;


			Int32 match = ANONYMOUS_INDEX;
			Boolean requested = false;
			Boolean saved = false;

			if (selectedCandidateSearchMySelection > 5) {	// 0(全て利用)から5(歌詞エンジン全体の優先度)
				writeLog(LogType.notification, "候補検索開始：" + lyricsSearchEngineList[selectedCandidateSearchMySelection - 6].name);

				try {
					// On cancellation or a logged HTTP error, match stays ANONYMOUS_INDEX and no
					// request follows.
					match = await lyricsSearchEngineList[selectedCandidateSearchMySelection - 6].SearchCandidate(
							   title, artist, lyricsTarget, preferences.candidateSearchAutoRequest, logging, source.Token, index, NotifyCandidateFound);
				} catch (TaskCanceledException) {
				} catch (AggregateException e) {
					AnalyzeAggregateException(lyricsSearchEngineList[selectedCandidateSearchMySelection - 6], lyricsTarget, e);
				} catch (HttpRequestException e) {
					ReportHttpRequestException(lyricsSearchEngineList[selectedCandidateSearchMySelection - 6], lyricsTarget, e);
				} catch (Exception e) { throw; }
			} else {
				writeLog(LogType.notification, "候補検索開始：" + ((selectedCandidateSearchMySelection == 0) ? "全て利用" : preferences.mySelectionName[selectedCandidateSearchMySelection - 1]));

				// The selection number indexes the prebuilt list directly, so selection 0 uses
				// every engine enabled in list 0.
				List<Int32> indices = enabledLyricsSearchEngineIndecies[selectedCandidateSearchMySelection];
				Int32[] executions = new Int32[indices.Count];

				await Task.WhenAll(Enumerable.Range(0, preferences.candidateSearchThreadCount)
					.Select(x => Task.Run(async () => {
						Int32 searchEngineIndex = x;
						while (searchEngineIndex < indices.Count) {
							LyricsSearchEngine lyricsSearchEngine = lyricsSearchEngineList[indices[searchEngineIndex]];
							if (Interlocked.Exchange(
								ref executions[searchEngineIndex], 1) == 0
							) {
								// match is shared by all workers. Only a search that finds a match
								// writes it, so no other worker can undo a stored hit.
								try {
									Int32 found;
									if ((found = await lyricsSearchEngine.SearchCandidate(
										title, artist, lyricsTarget,
										preferences.candidateSearchAutoRequest, false, source.Token,
										index, NotifyCandidateFound))
									>= 0) {
										match = found;
										// Cancelling the shared source makes the other workers
										// stop after their current engine.
										source.Cancel();
										break;
									}
								} catch (TaskCanceledException) {
								} catch (AggregateException e) {
									AnalyzeAggregateException(lyricsSearchEngine, lyricsTarget, e);
								} catch (HttpRequestException e) {
									ReportHttpRequestException(lyricsSearchEngine, lyricsTarget, e);
								} catch (Exception e) { throw; }
							}
							if (source.IsCancellationRequested) break;

							searchEngineIndex++;
						}
					}))
				);
			}

			if (match >= 0) {
				// A new source is used because the search source may already be cancelled after a
				// match.
				CancellationTokenSource newSource = new CancellationTokenSource();
				try {
					requested = await lyricsTarget.lyricsCandidateList[match].RequestLyrics(false, newSource.Token);
				} catch (TaskCanceledException) {
				} catch (AggregateException e) {
					AnalyzeAggregateException(
						lyricsTarget.lyricsCandidateList[match].lyricsSearchEngine, lyricsTarget, e);
				} catch (HttpRequestException e) {
					ReportHttpRequestException(
						lyricsTarget.lyricsCandidateList[match].lyricsSearchEngine, lyricsTarget, e);
				} catch (Exception e) { throw; }

				// Saving happens only after a successful request and when
				// candidateSearchAutoSaving is set.
				if (requested && preferences.candidateSearchAutoSaving) {
					saved = SaveLyrics(index, lyricsTarget.lyricsCandidateList[match].GetFormattedBody(lyricsTarget));
				}
				notifyLyricsCandidateView(
					SylaFen.LyricsCandidateChange.requested, index, match);
			}

			lyricsTarget.CheckStatus(saved, source.IsCancellationRequested);
			notifyLyricsTargetView(
				SylaFen.LyricsTargetsChange.statusChanged, index);

			if (selectedCandidateSearchMySelection == 0 && !preferences.candidateSearchAutoRequest && lyricsTarget.lyricsCandidateList.Count > 0) {
				//全サーチエンジンの場合かつ自動リクエスト無効時、検索候補取得により完全一致がヒットしている場合はスコアを加算
				IEnumerable<LyricsCandidate> lyricsCandidates = lyricsTarget.lyricsCandidateList.Where(l => l.lyricsMatchLevel == LyricsCandidate.LyricsMatchLevel.sameTitleSameArtist);
				if (lyricsCandidates.Count() > 0) {
					// Each engine gets 1 divided by the number of exact-match candidates. With 4
					// such candidates each gets 0.25, and an engine holding two of them gains 0.5.
					Double score = 1.0 / lyricsCandidates.Count();
					foreach (LyricsCandidate lyricsCandidate in lyricsCandidates) {
						lyricsCandidate.lyricsSearchEngine.ability.score += score;  // 曲ごとの完全一致候補数で除する
					}
				}
			}

			writeLog(LogType.notification, "候補検索終了");
		}



		/// <summary>
		/// AggregateException.Handle logs each inner HttpRequestException and rethrows the rest in
		/// a new AggregateException, so non-HTTP errors still propagate.
		/// </summary>
		static private void AnalyzeAggregateException(
			LyricsSearchEngine lyricsSearchEngine, LyricsTarget lyricsTarget, AggregateException ae)
		{
			ae.Handle(e => {
				if (e is HttpRequestException) {
					ReportHttpRequestException(lyricsSearchEngine, lyricsTarget, (HttpRequestException)e);
					return true;
				}
				return false;
			});
		}

		/// <summary>
		/// Logs the engine name, the error message, and the target's title and artist. For probes
		/// the target is the anonymous one, whose fields are empty.
		/// </summary>
		static private void ReportHttpRequestException(
			LyricsSearchEngine lyricsSearchEngine, LyricsTarget lyricsTarget, HttpRequestException hre)
		{
			writeLog(LogType.error, lyricsSearchEngine.name + "で通信エラーがありました\r\n" + hre.Message + "\r\nTitle:" + lyricsTarget.title + "  Artist:" + lyricsTarget.artist);
		}

		/// <summary>
		/// Callback handed to engine searches. A find maps to standedFor and anything else to
		/// update, for the given target and candidate.
		/// </summary>
		static private void NotifyCandidateFound(Int32 targetIndex, Int32 candidateIndex, Boolean found)
		{
			if (found) {
				notifyLyricsCandidateView(
					SylaFen.LyricsCandidateChange.standedFor, targetIndex, candidateIndex);
			} else {
				notifyLyricsCandidateView(
					SylaFen.LyricsCandidateChange.update, targetIndex, candidateIndex);
			}
		}

		/// <summary>
		/// Runs auto mode over the target list with autoModeThreadCount workers. Each worker walks
		/// the list from its own start index and handles only targets whose status is exactly 0. It
		/// marks each one runningAutoMode under the upgradeable lock, so no two workers take the
		/// same target. For each target, the engines of the selected group are tried in turn until
		/// one returns a candidate whose lyrics can be requested.
		/// </summary>
		static public async Task StartAutoMode(CancellationTokenSource source)
		{
			writeLog(LogType.notification, "自動モード開始：" + ((selectedAutoModeMySelection == 0) ? "全て利用" : preferences.mySelectionName[selectedAutoModeMySelection - 1]));
			List<Int32> indices = enabledLyricsSearchEngineIndecies[selectedAutoModeMySelection];

			Int32 again = 1;
			// When titleCuttingAgain is greater than titleCutting in enum order, two passes run:
			// counter 0 with titleCutting and counter 1 with titleCuttingAgain. Otherwise only
			// counter 1 runs, with titleCuttingAgain.
			if (preferences.titleCuttingAgain > preferences.titleCutting) again = 0;

			await Task.WhenAll(Enumerable.Range(0, preferences.autoModeThreadCount)
				.Select(x => Task.Run(async () => {
					if (source.IsCancellationRequested) return;

					Int32 targetIndex = x;
					// Per-thread Random used to pick the starting engine.
					Random random = RandomProvider.GetThreadRandom();

					while (targetIndex < lyricsTargetList.Count) {
						LyricsTarget lyricsTarget = lyricsTargetList[targetIndex];

						Boolean flagProcessing = false;
						try {
							lyricsTarget.ExclusiveControl.EnterUpgradeableReadLock();

							// Status 0 means the target is idle with no result yet.
							// RestoreFailureLyricsTarget resets failed targets to 0, so a later
							// run picks them up again.
							if (lyricsTarget.status == 0) {
								try {
									lyricsTarget.ExclusiveControl.EnterWriteLock();
									lyricsTarget.status |= LyricsTarget.LyricsTargetStatus.runningAutoMode;
									flagProcessing = true;
								} finally {
									lyricsTarget.ExclusiveControl.ExitWriteLock();
								}
							}
						} finally {
							lyricsTarget.ExclusiveControl.ExitUpgradeableReadLock();
						}


						if (flagProcessing) {
							notifyLyricsTargetView(
								SylaFen.LyricsTargetsChange.statusChanged, targetIndex);

							Int32 match = ANONYMOUS_INDEX;
							Boolean saved = false;
							Int32 r = 0;

							// Rotates the engine order by r; with 4 engines and r = 3 the order is
							// 3, 0, 1, 2.
							if (preferences.randomLyrincsSearchEngine) {
								r = random.Next(indices.Count);
							}

							String artist = CutSupplementaryInformation(lyricsTarget.Artist,
												preferences.artistSupplementarInformation,
												preferences.artistCutting);
							String title = "";

							for (Int32 counter = again; counter < 2; counter++) {

								if (counter == 0) {
									title = CutSupplementaryInformation(lyricsTarget.title,
												preferences.titleSupplementarInformation,
												preferences.titleCutting);
								} else {
									String titleAgain = CutSupplementaryInformation(lyricsTarget.title,
												preferences.titleSupplementarInformation,
												preferences.titleCuttingAgain);

									// The second pass is skipped when the stronger cut gives the
									// same title, because it would repeat the same searches.
									if (String.Compare(titleAgain, title) == 0) {
										break;
									}
									title = titleAgain;
								}

								for (Int32 i = 0; i < indices.Count; i++) {
									// Wraps i + r back into range without a modulo, which works
									// because both values are below indices.Count.
									Int32 index = (i + r < indices.Count) ? i + r : i + r - indices.Count;

									try {
										Int32 found;
										if ((found = await lyricsSearchEngineList[indices[index]].SearchCandidate(
												title, artist, lyricsTarget,
												preferences.autoModeAutoRequest, false, source.Token,
												targetIndex, NotifyCandidateFound))
										>= 0) {
											// A candidate counts as a match only when its lyrics
											// request succeeds; otherwise the next engine is
											// tried.
											if (await lyricsTarget.lyricsCandidateList[found].RequestLyrics(
													false, source.Token)
											) {
												if (preferences.autoModeAutoSaving) {
													saved = SaveLyrics(targetIndex,
															lyricsTarget.lyricsCandidateList[found]
																.GetFormattedBody(lyricsTarget));
												}
												match = found;
												break;
											}
										}
									} catch (TaskCanceledException) {
									} catch (AggregateException e) {
										AnalyzeAggregateException(lyricsSearchEngineList[indices[index]],
												lyricsTarget, e);
									} catch (HttpRequestException e) {
										ReportHttpRequestException(lyricsSearchEngineList[indices[index]],
												lyricsTarget, e);
									} catch (Exception e) { throw; }
								}
								if (match >= 0) break;
							}

							// Runs for every claimed target, matched or not, passing the save
							// result and the cancellation state before the row is refreshed.
							lyricsTarget.CheckStatus(saved, source.IsCancellationRequested);
							notifyLyricsTargetView(
								SylaFen.LyricsTargetsChange.statusChanged, targetIndex);
						}
						// Cancellation stops a worker after its current target; targets not yet
						// reached keep status 0.
						if (source.IsCancellationRequested) break;

						targetIndex++;
					}
				}))
			);

			if (source.IsCancellationRequested) {
				writeLog(LogType.notification, "自動モードがキャンセルされました");
			} else {
				writeLog(LogType.notification, "自動モード終了");
			}
		}


		static public void ClearLyricsCandidate()
		{
			// -1 means nothing is selected; the anonymous target can still be cleared.
			if (selectedLyricsTarget == -1) return;

			ClearLyricsCandidate(selectedLyricsTarget);
		}

		/// <summary>
		/// No notification is sent when there is nothing to clear. After clearing, the candidate
		/// selection is reset to -1.
		/// </summary>
		static public void ClearLyricsCandidate(Int32 index)
		{
			LyricsTarget lyricsTarget = GetLyricsTarget(index);

			if (lyricsTarget.lyricsCandidateList.Count == 0) return;

			lyricsTarget.lyricsCandidateList.Clear();

			notifyLyricsCandidateView(
				SylaFen.LyricsCandidateChange.cleared, index, 0);

			SelectLyricsCandidate(-1);
		}

		/// <summary>
		/// Resetting to 0 makes the target idle again, and 0 is the only status StartAutoMode
		/// claims.
		/// </summary>
		static public void RestoreFailureLyricsTarget(IEnumerable<Int32> failures)
		{
			foreach (Int32 index in failures) {
				// 楽曲に歌詞ファイルが見つかっている場合、まだ検索していない場合は、失敗ステータスを解除しない
				if (!lyricsTargetList[index].status.HasFlag(
					 LyricsTarget.LyricsTargetStatus.existence) && lyricsTargetList[index].status.HasFlag(
					 LyricsTarget.LyricsTargetStatus.failure)) {
					lyricsTargetList[index].status = 0;
					notifyLyricsTargetView(
						LyricsTargetsChange.statusChanged,
						index);
				}
			}
		}

		/// <summary>
		/// Re-reads tags for the selected rows and tells the view each row changed. Music files are
		/// read through the shell again. For a cue entry, all list entries from the same sheet are
		/// updated in one parse and matched by track number; sheet tracks with no matching entry
		/// are ignored, so nothing is added.
		/// </summary>
		static internal void UpdateLyricsTarget(IEnumerable<Int32> selectedItems)
		{
			List<Int32> indices = new List<Int32>(selectedItems);

			for (Int32 j = 0; j < indices.Count; j++) {
				if (!lyricsTargetList[indices[j]].isCue) {
					GetDetailsOf(lyricsTargetList[indices[j]].fullPath, out lyricsTargetList[indices[j]].title, out lyricsTargetList[indices[j]].artist, out lyricsTargetList[indices[j]].album, out lyricsTargetList[indices[j]].trackNumber);
					lyricsTargetList[indices[j]].CheckLyricsExistence();

					notifyLyricsTargetView(
						SylaFen.LyricsTargetsChange.modified, indices[j]);
				} else {
					List<Int32> sameCues = new List<Int32>();
					for (Int32 k = 0; k < lyricsTargetList.Count; k++) {
						if (String.Compare(lyricsTargetList[k].fullPath, lyricsTargetList[indices[j]].fullPath) == 0) {
							sameCues.Add(k);
						}
					}

					OpenCueFile(lyricsTargetList[indices[j]].fullPath, (filePath, isCue, title, artist, album, trackNumber) => {
						Int32 same;
						try {
						same = sameCues.First(n => String.Compare(lyricsTargetList[n].trackNumber, trackNumber) == 0);
						} catch { return; }
						lyricsTargetList[same].title = title;
						lyricsTargetList[same].artist = artist;
						lyricsTargetList[same].album = album;
						lyricsTargetList[same].CheckLyricsExistence();
						notifyLyricsTargetView(
						SylaFen.LyricsTargetsChange.modified, same);
					});
					// Removes the current index and every other entry of the same sheet from the
					// work list, so each sheet is parsed once. Because the current element is
					// gone, j-- keeps the next one at the same position. For example, [2, 5, 7]
					// with 2 and 7 from one sheet becomes [5], and j returns to 0.
					indices = indices.Except(sameCues).ToList();
					j--;
				}
			}
		}

		/// <summary>
		/// Requests lyrics for the selected candidate of the selected target. The view is told
		/// requested even when the request was cancelled or failed with a logged HTTP error.
		/// </summary>
		static public async Task RequestLyrics(Boolean logging, CancellationToken token)
		{
			if (selectedLyricsTarget == -1) return;
			if (selectedLyricsCandidate == -1) return;

			Int32 index = selectedLyricsTarget;
			Int32 candidateIndex = selectedLyricsCandidate;
			LyricsTarget lyricsTarget = GetLyricsTarget(index);
			LyricsSearchEngine lyricsSearchEngine = lyricsTarget.lyricsCandidateList[candidateIndex].lyricsSearchEngine;

			try {
				await lyricsTarget.lyricsCandidateList[candidateIndex].RequestLyrics(logging, token);
			} catch (TaskCanceledException) {
			} catch (AggregateException e) {
				AnalyzeAggregateException(lyricsSearchEngine, lyricsTarget, e);
			} catch (HttpRequestException e) {
				ReportHttpRequestException(lyricsSearchEngine, lyricsTarget, e);
			} catch (Exception e) { throw; }

			notifyLyricsCandidateView(
				SylaFen.LyricsCandidateChange.requested, index, candidateIndex);
		}

		/// <summary>
		/// Notifies the removal and then falls back to the anonymous target when the list becomes
		/// empty. Indices of later entries shift down by one.
		/// </summary>
		static public void RemoveLyricsTarget(Int32 index)
		{
			lyricsTargetList.RemoveAt(index);

			notifyLyricsTargetView(
				SylaFen.LyricsTargetsChange.removed, index);

			if (lyricsTargetList.Count == 0) {
				SelectLyricsTarget(ANONYMOUS_INDEX);
			}
		}

		/// <summary>
		/// Formats the candidate's lyrics for the target while holding its read lock.
		/// </summary>
		static public void GetLyricsBody(Int32 index, Int32 candidateIndex, out String body)
		{
			LyricsTarget lyricsTarget = GetLyricsTarget(index);
			try {
				lyricsTarget.ExclusiveControl.EnterReadLock();
				body = lyricsTarget.lyricsCandidateList[candidateIndex].GetFormattedBody(lyricsTarget);
			} finally {
				lyricsTarget.ExclusiveControl.ExitReadLock();
			}
		}

		/// <summary>
		/// ANONYMOUS_INDEX returns the anonymous target. Any other value indexes the list, so -1 or
		/// an out-of-range index throws ArgumentOutOfRangeException.
		/// </summary>
		static public LyricsTarget GetLyricsTarget(Int32 index)
		{
			if (index == ANONYMOUS_INDEX) return anonymousLyricsTarget;

			return lyricsTargetList[index];
		}

		/// <summary>
		/// Builds the enabled engine list for each selection from preferences.mySelectionData. List
		/// 0 keeps its own order. Lists 1 to 5 keep their order but drop any engine not enabled in
		/// list 0, and Intersect also drops duplicates. If list 0 enables [0, 2, 3] and list 1
		/// enables [3, 1, 0], list 1 becomes [3, 0].
		/// </summary>
		static public void CreateEnabledLyricsSearchEngineIndecies()
		{
			enabledLyricsSearchEngineIndecies.Clear();

			enabledLyricsSearchEngineIndecies.Add(  // 0(全て利用)
				new List<int>(
					preferences.mySelectionData[0]
					.Where(d => d.enabled)
					.Select(d => d.lyricsSearchEngineIndex)));

			for (Int32 j = 1; j < 6; j++) {	// 1～4:マイセレクション Ｎ 5:歌詞エンジン全体の優先度
				enabledLyricsSearchEngineIndecies.Add(
					new List<int>(
						preferences.mySelectionData[j]
						.Where(d => d.enabled)
						.Select(d => d.lyricsSearchEngineIndex)
						.Intersect(enabledLyricsSearchEngineIndecies[0])));
			}
		}

		/// <summary>
		/// Checks every loaded engine, so several message boxes can appear one after another.
		/// </summary>
		static public void ValidateSearchEngines()
		{
			foreach (LyricsSearchEngine lyricsSearchEngine in lyricsSearchEngineList) {
				ValidateSearchEngine(lyricsSearchEngine);
			}
		}

		/// <summary>
		/// Validate returns the accumulated error text. A non-empty result is logged and shown in a
		/// modal message box, which blocks until the user closes it.
		/// </summary>
		static public void ValidateSearchEngine(LyricsSearchEngine lyricsSearchEngine)
		{
			String message = "";
			message = lyricsSearchEngine.Validate(message);

			if (message.Length > 0) {
				writeLog(LogType.error,
					lyricsSearchEngine.name + "歌詞検索エンジン定義ファイルエラー\r\n"
					+ message);
				MessageBox.Show(
					lyricsSearchEngine.name + "\r\n\r\n" + message,
					"歌詞検索エンジン定義ファイルエラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Guesses the encoding of raw bytes in stages: UTF-16 from zero bytes, then plain ASCII,
		/// then JIS escape sequences. Last, it counts bytes in sequences valid as Shift_JIS, EUC-JP
		/// and UTF-8. Returns null when the bytes look binary or when no count is strictly highest,
		/// and OpenFileAutoEncording then falls back to Encoding.Default.
		/// </summary>
		static public Encoding GetCode(Byte[] bytes)
		{
			const Byte bEscape = 0x1B;
			const Byte bAt = 0x40;
			const Byte bDollar = 0x24;
			const Byte bAnd = 0x26;
			const Byte bOpen = 0x28;    //'('
			const Byte bB = 0x42;
			const Byte bD = 0x44;
			const Byte bJ = 0x4A;
			const Byte bI = 0x49;

			Int32 len = bytes.Length;

			// Unicodeか？_BOM -> 0xFF 0xFE
			Boolean isBinary = false;
			// Any byte from 0x00 to 0x06, 0x7F or 0xFF marks the data as binary. A 0x00 followed
			// by a byte up to 0x7F returns UTF-16 little-endian at once; "AB" stored as 41 00 42
			// 00 hits 00 42 at index 1.
			for (Int32 i = 0; i < len; i++) {
				Byte b1 = bytes[i];
				if ((b1 <= 0x06 || b1 == 0x7F || b1 == 0xFF)) {
					// Unicodeで、制御コードの 0x00～0x06, 0x7F, 0xFFは、ありえない
					isBinary = true;

					if (b1 == 0x00 && i < len - 1) {
						// 0x00 DDはUnicodeでありえない
						if (bytes[i + 1] <= 0x7F) {
							return System.Text.Encoding.Unicode;
						}
					}
				}
			}// for終わり
			if (isBinary)
				return null;


			// bin解析 JISか？
			Boolean isAscii = true;
			// Data with no escape byte and no byte of 0x80 or more is ASCII.
			for (Int32 i = 0; i < len; i++) {
				Byte b1 = bytes[i];
				if (b1 == bEscape || 0x80 <= b1) {
					isAscii = false;
					break;
				}
			}
			if (isAscii)
				return System.Text.Encoding.ASCII;
			// JISの途中の切れていると、以後すべてASCIIでみなされる対策
			for (Int32 i = 0; i < len - 2; i++) {
				Byte b1 = bytes[i];
				Byte b2 = bytes[i + 1];
				Byte b3 = bytes[i + 2];

				// An escape followed by one of the listed designation sequences returns code page
				// 50220, ISO-2022-JP.
				if (b1 == bEscape) {
					if (b2 == bDollar && b3 == bAt) {
						// JIS_0208 1978
						// JIS
						return System.Text.Encoding.GetEncoding(50220);
					} else if (b2 == bDollar && b3 == bB) {
						// JIS_0208 1983
						// JIS
						return System.Text.Encoding.GetEncoding(50220);
					} else if (b2 == bOpen) {
						if (b3 == bB || b3 == bJ) {
							// JIS_ASC
							// JIS
							return System.Text.Encoding.GetEncoding(50220);
						}
					}
					if (b2 == bOpen && b3 == bI) {
						// JIS_KANA
						// JIS
						return System.Text.Encoding.GetEncoding(50220);
					}
					// The longer sequences are checked only when enough bytes remain, so reads at
					// i + 3 and i + 5 stay inside the array.
					if (i < len - 3) {
						Byte b4 = bytes[i + 3];
						if (b2 == bDollar && b3 == bOpen && b4 == bD) {
							// JIS_0212
							// JIS
							return System.Text.Encoding.GetEncoding(50220);
						}
						if (i < len - 5 && b2 == bAnd && b3 == bAt && b4 == bEscape && bytes[i + 4] == bDollar && bytes[i + 5] == bB) {
							// JIS_0208 1990
							// JIS
							return System.Text.Encoding.GetEncoding(50220);
						}
					}
				}
			}

			// 日本語文字数を数える

			// SJISか？
			Int32 sjisCount = 0;
			// Each count adds the bytes of every recognised multibyte character and then skips
			// past them, so no byte is counted twice within one scheme.
			for (Int32 i = 0; i < len - 1; i++) {
				Byte b1 = bytes[i];
				Byte b2 = bytes[i + 1];
				if (((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)) &&
					((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC))) {
					// Shift-jis２バイト文字
					sjisCount += 2;
					i++;
				}
			}

			// EUCか？
			Int32 eucCount = 0;
			for (Int32 i = 0; i < len - 1; i++) {
				Byte b1 = bytes[i];
				Byte b2 = bytes[i + 1];
				if ((0xA1 <= b1 && b1 <= 0xFE && 0xA1 <= b2 && b2 <= 0xFE) ||
					(b1 == 0x8E && 0xA1 <= b2 && b2 <= 0xDF)) {
					// EUC２バイト文字
					eucCount += 2;
					i++;
				} else if (i < len - 2) {
					Byte b3 = bytes[i + 2];
					if (b1 == 0x8F && 0xA1 <= b2 && b2 <= 0xFE && 0xA1 <= b3 && b3 <= 0xFE) {
						// JIS_0212補助漢字
						eucCount += 3;
						i += 2;
					}
				}
			}

			// Unicodeか？
			Int32 unicodeCount = 0;
			// UTF-8 "E3 81 82" counts 3 here, but only 2 as Shift_JIS (E3 81) and 0 as EUC, so
			// UTF-8 wins.
			for (Int32 i = 0; i < len - 1; i++) {
				Byte b1 = bytes[i];
				Byte b2 = bytes[i + 1];
				if ((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF)) {
					// UTF-8エンコーディング
					unicodeCount += 2;
					i++;
				} else if (i < len - 2) {
					Byte b3 = bytes[i + 2];
					if ((0xE0 <= b1 && b1 <= 0xEF) && (0x80 <= b2 && b2 <= 0xBF) && (0x80 <= b3 && b3 <= 0xBF)) {
						// UTF-8のマルチバイト文字
						unicodeCount += 3;
						i += 2;
					}
				}
			}

			//文字数の一番多い文字コードを返す
			if (eucCount > sjisCount && eucCount > unicodeCount) {
				return System.Text.Encoding.GetEncoding(51932);
			} else if (sjisCount > eucCount && sjisCount > unicodeCount) {
				return System.Text.Encoding.GetEncoding(932);
			}
			if (unicodeCount > eucCount && unicodeCount > sjisCount) {
				return System.Text.Encoding.UTF8;
			}

			return null;
		}

		/// <summary>
		/// Replaces every invalid file-name character with '_', so "a/b" gives "a_b".
		/// </summary>
		static public String ValidateFileName(String input)
		{
			foreach (Char invalid in invalidChars) input = input.Replace(invalid, '_');
			return input;
		}

		/// <summary>
		/// Fills %FullPath%, %FileName%, %Extension%, %Title%, %Artist%, %Album% and %TrackNumber%
		/// from the target. With validFileName set, the four tag values have invalid file-name
		/// characters replaced by '_'; the path, file name and extension are used unchanged.
		/// </summary>
		static public String ReplacePlaceholder(String input, LyricsTarget lyricsTarget, Boolean validFileName)
		{
			String extension = Path.GetExtension(lyricsTarget.fileName);
			// "song.mp3" gives "mp3", and a file name with no extension gives an empty string.
			if (extension.Length > 0) extension = extension.Substring(1);	// ドットを除去

			String title = lyricsTarget.title;
			String artist = lyricsTarget.artist;
			String album = lyricsTarget.album;
			String trackNumber = lyricsTarget.trackNumber;

			if (validFileName) {
				title = SylaFen.ValidateFileName(title);
				artist = SylaFen.ValidateFileName(artist);
				album = SylaFen.ValidateFileName(album);
				trackNumber = SylaFen.ValidateFileName(trackNumber);
			}

			// Placeholders match case-insensitively, so %title% and %TITLE% both work. Values are
			// inserted as they are, so a '$' inside a tag value stays a '$'.
			input = Regex.Replace(input,
				"%FullPath%",
				m => lyricsTarget.fullPath,
				RegexOptions.IgnoreCase);
			// Each replacement runs on the output of the one before, in this order; %FileName%
			// gives the name without its extension.
			input = Regex.Replace(input,
				"%FileName%",
				m => Path.GetFileNameWithoutExtension(lyricsTarget.fileName),
				RegexOptions.IgnoreCase);
			input = Regex.Replace(input,
				"%Extension%",
				m => extension,
				RegexOptions.IgnoreCase);
			input = Regex.Replace(input,
				"%Title%",
				m => title,
				RegexOptions.IgnoreCase);
			input = Regex.Replace(input,
				"%Artist%",
				m => artist,
				RegexOptions.IgnoreCase);
			input = Regex.Replace(input,
				"%Album%",
				m => album,
				RegexOptions.IgnoreCase);
			input = Regex.Replace(input,
				"%TrackNumber%",
				m => trackNumber,
				RegexOptions.IgnoreCase);

			return input;
		}

		/// <summary>
		/// Removes supplementary text that matches pattern, ignoring case. Cutting none returns the
		/// input unchanged. Keyword first removes every match of supplementarInformationKeyword,
		/// then appends that keyword to pattern and turns a trailing '$' into '.*'. Every other
		/// value applies only pattern, and the final replace removes every match of the resulting
		/// pattern.
		/// </summary>
		static public String CutSupplementaryInformation(String input, String pattern, Preferences.Cutting cutting)
		{

			switch (cutting) {
				case Preferences.Cutting.none:
					return input;

				case Preferences.Cutting.keyword:
					input = Regex.Replace(input, preferences.supplementarInformationKeyword, "", RegexOptions.IgnoreCase);
					pattern += preferences.supplementarInformationKeyword;
					// Pattern "A" with keyword "B$" becomes "AB.*", which also removes everything
					// after the match up to the end of the line.
					if (pattern.EndsWith("$")) {
						pattern = pattern.Substring(0, pattern.Length - 1) + ".*";
					}
					CutSupplementaryInformation(input, pattern, Preferences.Cutting.simple);
					break;
			}
			return Regex.Replace(input, pattern, "", RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Tests pattern by running it once on a fixed sample string. A parse error, or any other
		/// exception, appends the field name and the error text to message and clears valid. The
		/// returned message is the input plus any new text.
		/// </summary>
		static public String CheckRegex(String message, String pattern, String append, ref Boolean valid)
		{
			try {
				Regex.Match("abdce", pattern);
			} catch (Exception e) {
				message += append + "の正規表現が正しくありません\r\n";
				message += e.Message + "\r\n";
				valid = false;
			}
			return message;
		}

	}


}
