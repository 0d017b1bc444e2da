// Stand-in for the Windows shell (COM Shell.Application and its Shell32 types Folder and FolderItem),
// which does not exist off Windows. Only what SylaFen.GetDetailsOf calls is here; the tags are read
// with TagLibSharp.
using System.IO;

namespace Shell32
{
	public class Shell
	{
		public Folder NameSpace(object vDir)
		{
			return new Folder((string)vDir);
		}
	}

	public class Folder
	{
		private readonly string path;

		public Folder(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// A file that is not there throws FileNotFoundException. The tag is read here once.
		/// </summary>
		public FolderItem ParseName(string bName)
		{
			string filePath = Path.Combine(path, bName);
			if (!File.Exists(filePath)) throw new FileNotFoundException("ファイルが見つかりません", filePath);
			try {
				using (TagLib.File file = TagLib.File.Create(filePath)) {
					return new FolderItem(file.Tag);
				}
			} catch (TagLib.UnsupportedFormatException) {
			} catch (TagLib.CorruptFileException) {
			}
			return new FolderItem(null);
		}

		/// <summary>
		/// Columns 21 (title), 13 (artist), 14 (album) and 26 (track number) give the file's tag text;
		/// a file without such a tag, or that is no music file, gives an empty string.
		/// </summary>
		public string GetDetailsOf(object vItem, int iColumn)
		{
			TagLib.Tag tag = ((FolderItem)vItem).tag;
			if (tag == null) return "";
			switch (iColumn) {
				case 21: return tag.Title ?? "";
				case 13: return tag.JoinedPerformers ?? "";
				case 14: return tag.Album ?? "";
				case 26: return tag.Track > 0 ? tag.Track.ToString() : "";
				default: return "";
			}
		}
	}

	public class FolderItem
	{
		internal readonly TagLib.Tag tag;

		public FolderItem(TagLib.Tag tag)
		{
			this.tag = tag;
		}
	}
}
