/*
 * Tests that opening music files, folders and cue sheets fills SylaFen.lyricsTargetList with tag
 * or cue data. Each test first calls App.Reset, then builds real files in a fresh temp folder. A
 * file's tags are written with TagLib and read back through SylaFen. Folder opening is checked
 * against both loose MP3s and a cue sheet in a subfolder.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SylaFen.Tests
{
	public class OpenFileTests
	{
		/// <summary>A few silent MPEG frames, tagged when a title or artist is given.</summary>
		static string Mp3(string folder, string name, string title = null, string artist = null, string album = null, uint track = 0)
		{
			string path = Path.Combine(folder, name);
			// Each frame is 417 bytes: a four-byte header followed by zeros. Eight frames are
			// written so that TagLib can open the file and save tags into it.
			byte[] frame = new byte[417];
			frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x00;
			using (FileStream stream = File.Create(path)) {
				for (int n = 0; n < 8; n++) stream.Write(frame, 0, frame.Length);
			}
			// Tags are written only when a title or artist is given, so passing only album or
			// track leaves the file untagged.
			if (title != null || artist != null) {
				using (TagLib.File file = TagLib.File.Create(path)) {
					file.Tag.Title = title;
					file.Tag.Performers = new[] { artist };
					file.Tag.Album = album;
					file.Tag.Track = track;
					file.Save();
				}
			}
			return path;
		}

		[Fact]
		public void OpenedMusicFilesBecomeTargetsWithTheirTagsAndUpdateReadsAChangedTag()
		{
			App.Reset();
			string folder = App.TempFolder();
			string tagged = Mp3(folder, "a.mp3", "ありがとう", "春風タクト", "アルバム", 3);
			string untagged = Mp3(folder, "b.mp3");

			// Only the tagged file is expected to become a target; the untagged one is left out of
			// the list.
			SylaFen.OpenFilePaths(new[] { tagged, untagged }, null);

			LyricsTarget target = Assert.Single(SylaFen.lyricsTargetList);
			// The track number set as the uint 3 is read back as the string "3".
			Assert.Equal(new[] { tagged, "ありがとう", "春風タクト", "アルバム", "3" },
				new[] { target.fullPath, target.title, target.artist, target.album, target.trackNumber });

			using (TagLib.File file = TagLib.File.Create(tagged)) {
				file.Tag.Title = "青い坂道";
				file.Save();
			}
			// The index 0 selects the target within lyricsTargetList, and its tag is read again
			// from the file.
			SylaFen.UpdateLyricsTarget(new[] { 0 });
			Assert.Equal("青い坂道", target.title);

			File.Delete(tagged);
			// Once the file is gone, the update throws FileNotFoundException rather than dropping
			// the target.
			Assert.Throws<FileNotFoundException>(() => SylaFen.UpdateLyricsTarget(new[] { 0 }));
		}

		[Fact]
		public void OpenFolderListsMusicFilesAndTheCueSheetsOfSubfolders()
		{
			App.Reset();
			string folder = App.TempFolder();
			Mp3(folder, "one.mp3", "風のうた", "森野ミナト");
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not music");
			string album = Directory.CreateDirectory(Path.Combine(folder, "album")).FullName;
			// This MP3 sits beside a cue sheet, so its own "ignored" tags never reach the list;
			// the cue tracks take its place.
			Mp3(album, "image.mp3", "ignored", "ignored");
			File.WriteAllText(Path.Combine(album, "image.cue"),
				"PERFORMER \"月見ソーダ\"\r\nTITLE \"夏\"\r\nFILE \"image.mp3\" MP3\r\n  TRACK 01 AUDIO\r\n    TITLE \"Starlight Parade\"\r\n  TRACK 02 AUDIO\r\n    TITLE \"ありがとう\"\r\n");

			SylaFen.OpenFolder(folder, null);

			// The loose file has no track number, so it ends in "/". OrderBy on a bool puts it
			// first because false sorts before true, and the stable sort keeps the cue tracks in
			// sheet order.
			Assert.Equal(new[] { "風のうた/森野ミナト/", "Starlight Parade/月見ソーダ/01", "ありがとう/月見ソーダ/02" },
				SylaFen.lyricsTargetList.Select(t => t.title + "/" + t.artist + "/" + t.trackNumber).OrderBy(s => s != "風のうた/森野ミナト/"));
		}
	}
}
