/*
 * Holds every setting as a public field whose initializer is its default, plus one private field
 * that is reached through a property. Initialize and DeepCopy both go through CopyFrom, which
 * copies all instance fields by reflection. It then gives the copy its own name array and
 * selection lists, so editing a copy leaves the source unchanged. NormalizeMySelectionData reads
 * SylaFen.lyricsSearchEngineList, so its indexes match the engine list only as that list stands
 * when it is called. GetEncoding maps a FileEncoding choice to an Encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SylaFen
{
	/// <summary>
	/// マイセレクションの一項目です。歌詞検索エンジンの名前、有効かどうか、lyricsSearchEngineList 内の位置を持ちます。
	/// </summary>
	public class MySelectionItem
	{
		public string name;
		public bool enabled;
		/// <summary>
		/// NormalizeMySelectionData sets this from the engine whose name matches, so any value
		/// stored before is replaced.
		/// </summary>
		public int lyricsSearchEngineIndex;
	}

	/// <summary>
	/// 設定です。XmlSerializer が書くのは public なメンバーだけなので、設定はすべて public なフィールドです。
	/// 既定値はフィールド初期化子が持ち、Initialize はそれを新しいインスタンスから写します。
	/// </summary>
	public class Preferences
	{
		#region ENUM
		/// <summary>
		/// PreferencesForm.PrepareFileEncordingComboBox の項目順です。
		/// </summary>
		public enum FileEncoding
		{
			auto,
			shiftJis,
			utf8,
			utf8Bom,
			utf16,
			utf16Bom
		}

		/// <summary>
		/// SylaFen.CutSupplementaryInformation の切り取り方です。
		/// </summary>
		public enum Cutting
		{
			none,
			simple,
			keyword
		}
		#endregion

		#region ファイル入力
		public string musicExtension = "*.mp3;*.m4a;*.aac;*.flac;*.ogg;*.opus;*.wma;*.wav;*.aiff;*.ape;*.wv";
		public bool extensionFiltering = true;
		public bool readingSubfolder = true;
		public bool notReadingWithCue = true;
		public FileEncoding cueEncoding = FileEncoding.auto;
		#endregion

		#region 歌詞検索エンジン
		public string[] mySelectionName = { "マイセレクト1", "マイセレクト2", "マイセレクト3", "マイセレクト4", "マイセレクト5" };
		/// <summary>
		/// 0:全て 1～4:マイセレクション 5:歌詞エンジン全体の優先度。
		/// XmlSerializer は既存のリストに追加するので、ここでは空のままにしておきます。
		/// </summary>
		public List<List<MySelectionItem>> mySelectionData = new List<List<MySelectionItem>>();
		#endregion

		#region 検索設定
		public int searchMaxPage = 3;
		public bool autoModeAutoRequest = false;
		public bool autoModeAutoSaving = false;
		public bool candidateSearchAutoRequest = false;
		public bool candidateSearchAutoSaving = false;
		public int autoModeThreadCount = 2;
		public int candidateSearchThreadCount = 4;
		/// <summary>
		/// Private, so XmlSerializer reaches it only through the public RequestInterval property;
		/// CopyFrom still copies it because it asks for non-public fields as well.
		/// </summary>
		private int requestInterval = 1000;
		public bool randomLyrincsSearchEngine = false;
		public string removedSymbol = @"[\s\p{P}\p{S}]";
		#endregion

		#region 付帯情報
		/// <summary>
		/// Matches a bracketed group at the very end, with the spaces around it: in "Song (Live)"
		/// it matches " (Live)". The leftmost match wins, so in "A (b) c (d)" it takes " (b) c
		/// (d)", not just " (d)".
		/// </summary>
		public string titleSupplementarInformation = @"\s*[(（\[［【<＜].*?[)）\]］】>＞]\s*$";
		public string artistSupplementarInformation = @"\s*[(（\[［【<＜].*?[)）\]］】>＞]\s*$";
		public string supplementarInformationKeyword = @"\s*(feat\.|ft\.|ver\.|version|remix|mix|edit|live|instrumental|off vocal)";
		public Cutting titleCutting = Cutting.none;
		public Cutting artistCutting = Cutting.none;
		public Cutting titleCuttingAgain = Cutting.simple;
		public Cutting buttonTitleCutting = Cutting.simple;
		public Cutting buttonArtistCutting = Cutting.simple;
		#endregion

		#region 歌詞ファイル
		public string lyricsSaveFolder = "";
		public string musicLyricsFileName = "%FileName%.txt";
		public string cueLyricsFileName = "%FileName% %TrackNumber% %Title%.txt";
		public string lyricsFileFormat = "[Title]\r\n[Artist]\r\n作詞：[Lyricist]\r\n作曲：[Composer]\r\n\r\n[Body]";
		public FileEncoding savingLyricsEncoding = FileEncoding.utf8;
		public FileEncoding loadingLyricsEncoding = FileEncoding.auto;
		public bool expandingRepetition = false;
		public string repeatSigns = "(?<mark>[#＃])";
		#endregion

		#region その他
		public bool usingTls10 = false;
		public int connectionLimit = 10;
		public int timeOut = 10;
		public string titleForViability = "ありがとう";
		#endregion

		/// <summary>
		/// 一つの歌詞検索エンジンへのHTTPリクエスト間隔（ミリ秒）
		/// </summary>
		public int RequestInterval
		{
			get { return requestInterval; }
			set { requestInterval = value; }
		}

		#region FUNCTIONS
		/// <summary>
		/// すべてを既定値に戻します。mySelectionData は空の6リストになり、NormalizeMySelectionData が歌詞検索エンジンで満たします。
		/// </summary>
		public void Initialize()
		{
			// A fresh instance carries the initializer defaults, so this resets every field, the
			// private one included; its selection list is empty, and the next line replaces it
			// with six.
			CopyFrom(new Preferences());
			mySelectionData = Enumerable.Range(0, 6).Select(n => new List<MySelectionItem>()).ToList();
		}

		/// <summary>
		/// 設定ダイアログ用の、元と何も共有しない複製を作ります。
		/// </summary>
		public Preferences DeepCopy()
		{
			Preferences copy = new Preferences();
			copy.CopyFrom(this);
			return copy;
		}

		/// <summary>
		/// 6つのマイセレクションリストを項目ごとに写して target のリストに加えます。
		/// </summary>
		public void CopyMySelectionData(Preferences target)
		{
			// Appends after any lists the target already has, so exactly six result only on a
			// target emptied first, as CopyFrom does.
			foreach (List<MySelectionItem> items in mySelectionData) {
				target.mySelectionData.Add(items.Select(d => new MySelectionItem {
					name = d.name,
					enabled = d.enabled,
					lyricsSearchEngineIndex = d.lyricsSearchEngineIndex
				}).ToList());
			}
		}

		private void CopyFrom(Preferences source)
		{
			// Reference-typed fields come across here as shared references; strings cannot change
			// and enums are values, so only the two collections need replacing below.
			foreach (FieldInfo field in typeof(Preferences).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				field.SetValue(this, field.GetValue(source));
			}
			mySelectionName = (string[])source.mySelectionName.Clone();
			// After the loop this field points at the source's own list, so without a new list the
			// next call would add to the list it is enumerating, and List<T> throws
			// InvalidOperationException.
			mySelectionData = new List<List<MySelectionItem>>();
			source.CopyMySelectionData(this);
		}

		/// <summary>
		/// 6つのリストそれぞれを SylaFen.lyricsSearchEngineList の歌詞検索エンジンちょうどにします。
		/// 残っている歌詞検索エンジンは保存された順番と有効・無効を保ち（名前は大文字小文字を区別せずに照合）、
		/// 現在のインデックスを得ます。無くなったものは除き、新しいものは有効にして末尾に加えます。
		/// </summary>
		public void NormalizeMySelectionData()
		{
			List<LyricsSearchEngine> engines = SylaFen.lyricsSearchEngineList;
			// 歌詞検索エンジンが無いまま保存されたファイルはリストが6つに満たないので、足りない分は空のリストから始めます。
			while (mySelectionData.Count < 6) mySelectionData.Add(new List<MySelectionItem>());

			for (int n = 0; n < 6; n++) {
				List<MySelectionItem> normalized = new List<MySelectionItem>();
				foreach (MySelectionItem item in mySelectionData[n]) {
					// The comparison ignores case and the first match wins, so a saved "sitea"
					// takes the spelling "SiteA" and that engine's position.
					int index = engines.FindIndex(l => string.Compare(l.name, item.name, true) == 0);
					// An engine that is no longer loaded drops out of every list.
					if (index < 0) continue;
					item.name = engines[index].name;
					item.lyricsSearchEngineIndex = index;
					normalized.Add(item);
				}
				// Worked example: engines [A, B, C] and a saved list [C disabled, X] give [C
				// disabled at 2, A enabled at 0, B enabled at 1], with X gone.
				for (int index = 0; index < engines.Count; index++) {
					if (!normalized.Any(d => d.lyricsSearchEngineIndex == index)) {
						normalized.Add(new MySelectionItem { name = engines[index].name, enabled = true, lyricsSearchEngineIndex = index });
					}
				}
				mySelectionData[n] = normalized;
			}
		}

		/// <summary>
		/// The bool arguments choose whether a byte order mark is written, and UTF-16 is
		/// little-endian in both cases; auto has no case of its own and returns Encoding.Default.
		/// </summary>
		public static Encoding GetEncoding(FileEncoding fileEncoding)
		{
			switch (fileEncoding) {
				case FileEncoding.shiftJis:
					return Encoding.GetEncoding(932);
				case FileEncoding.utf8:
					return new UTF8Encoding(false);
				case FileEncoding.utf8Bom:
					return new UTF8Encoding(true);
				case FileEncoding.utf16:
					return new UnicodeEncoding(false, false);
				case FileEncoding.utf16Bom:
					return new UnicodeEncoding(false, true);
				default:
					return Encoding.Default;
			}
		}
		#endregion
	}
}
