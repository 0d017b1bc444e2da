/*
 * Represents one music file or cue track whose lyrics are searched. Status is a flag set.
 * CheckLyricsExistence sets or clears the existence flag depending on whether the lyrics file
 * exists. After a search, CheckStatus takes the lazily created write lock, clears the running
 * flags and records saved, candidate or failure. GetStatusSymbol turns the flags into one display
 * symbol.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SylaFen
{
	public class LyricsTarget
	{
		#region ENUM
		[Flags]
		public enum LyricsTargetStatus
		{
			none = 0b00000,
			existence = 0b00001,
			runningAutoMode = 0b00010,
			runningCandidateSearch = 0b00100,
			candidate = 0b01000,
			failure = 0b10000
		}
		#endregion

		#region PUBLIC PROPERTY
		public string Artist
		{
			get
			{
				// An empty artistForSearch falls back to the tag artist.
				if (artistForSearch.Length <= 0)
				{
					return artist;
				}
				return artistForSearch;
			}
		}
		public string StatusSymbol
		{
			get
			{
				return GetStatusSymbol(status);
			}
		}
		#endregion

		#region FUNCTIONS
		/// <summary>
		/// Checks flags in priority order, so running states hide the rest. For example,
		/// existence|candidate shows ○ and none shows －.
		/// </summary>
		public static string GetStatusSymbol(LyricsTargetStatus status)
		{
			if (status.HasFlag(LyricsTargetStatus.runningAutoMode))
			{
				return "☆";
			}

			if (status.HasFlag(LyricsTargetStatus.runningCandidateSearch))
			{
				return "※";
			}

			if (status.HasFlag(LyricsTargetStatus.existence))
			{
				return "○";
			}

			if (status.HasFlag(LyricsTargetStatus.candidate))
			{
				return "△";
			}

			if (status.HasFlag(LyricsTargetStatus.failure))
			{
				return "×";
			}

			return "－";
		}

		public LyricsTarget()
		{
			// The lock is created only on first use, through ExclusiveControl or CheckStatus.
			exclusiveControl = new Lazy<ReaderWriterLockSlim>(() =>
				new ReaderWriterLockSlim()
			);
		}

		public LyricsTarget(string filePath, bool isCue, string title, string artist, string album, string trackNumber):this()
		{
			fullPath = filePath;
			fileName = System.IO.Path.GetFileName(fullPath);
			this.isCue = isCue;
			this.title = title;
			this.artist = artist;
			this.album = album;
			this.trackNumber = trackNumber;

			// Runs after all fields are set, because the lyrics path is built from fullPath and
			// from placeholders over this target.
			CheckLyricsExistence();
		}

		public void CheckLyricsExistence()
		{
			string filename;
			if (isCue)
			{
				filename = SylaFen.preferences.cueLyricsFileName;
			}
			else
			{
				filename = SylaFen.preferences.musicLyricsFileName;
			}

			string path;
			// A non-empty save folder puts every lyrics file there; otherwise the file sits beside
			// the music file.
			if (SylaFen.preferences.lyricsSaveFolder.Length > 0)
			{
				path = SylaFen.preferences.lyricsSaveFolder;
			}
			else
			{
				path = System.IO.Path.GetDirectoryName(fullPath);
			}

			// Only the configured file name is validated before combining; placeholders are
			// expanded afterwards over the whole path.
			filename = SylaFen.ValidateFileName(filename);
			lyricsFullPath = System.IO.Path.Combine(path, filename);
			lyricsFullPath = SylaFen.ReplacePlaceholder(lyricsFullPath, this, true);

			if (System.IO.File.Exists(lyricsFullPath))
			{
				status |= LyricsTargetStatus.existence;
			}
			else
			{
				status &= ~LyricsTargetStatus.existence;
			}
		}

		public void CheckStatus(bool saved, bool cancel)
		{
			try
			{
				exclusiveControl.Value.EnterWriteLock();

				// Running flags are cleared first, but result flags are only ever added, so an
				// earlier failure or candidate flag stays set.
				status &= ~(LyricsTargetStatus.runningAutoMode | LyricsTargetStatus.runningCandidateSearch);

				if (saved)
				{
					status |= LyricsTargetStatus.existence;
				}
				else if (lyricsCandidateList.Count > 0)
				{
					status |= LyricsTargetStatus.candidate;
				}
				else if (!cancel)
				{
					status |= LyricsTargetStatus.failure;
				}
			}
			finally
			{
				exclusiveControl.Value.ExitWriteLock();
			}
		}
		#endregion

		#region PUBLIC PROPERTY
		public ReaderWriterLockSlim ExclusiveControl
		{
			get
			{
				return exclusiveControl.Value;
			}
		}
		#endregion

		#region VARIABLE USED IN FINAL HTML.
		public LyricsTargetStatus status;
		public string artistForSearch = "";
		public string fullPath;
		public string fileName;
		public bool isCue;
		public string title;
		public string artist;
		public string album;
		public string trackNumber;
		public string lyricsFullPath = "";
		public List<LyricsCandidate> lyricsCandidateList = new List<LyricsCandidate>();
		private Lazy<ReaderWriterLockSlim> exclusiveControl;
		#endregion
	}
}
