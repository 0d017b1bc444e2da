/*
 * Each member's int value is its column position in the list view: statusSymbol is 0 and
 * trackNumber 6, and in the candidate list lyricsSearchEngine is 4.
 */
namespace SylaFen
{
	/// <summary>
	/// 歌詞検索対象リストビューの列の位置です。MainForm.Designer.cs の列の順番と同じでなければなりません。
	/// </summary>
	public enum TargetListViewItemIndex
	{
		statusSymbol,
		fileName,
		title,
		artist,
		artistForSearch,
		album,
		trackNumber
	}

	/// <summary>
	/// 歌詞候補リストビューの列の位置です。MainForm.Designer.cs の列の順番と同じでなければなりません。
	/// </summary>
	public enum CandidateListViewItemIndex
	{
		matchLevel,
		title,
		artist,
		firstLine,
		lyricsSearchEngine
	}
}
