/*
 * Holds one lyrics search result and renders it into file text. GetFormattedBody fills the
 * configured lyrics file format from this candidate's fields and from the target's placeholders,
 * then can expand repeat marks. RequestLyrics hands fetching to this candidate's search engine,
 * and the requesting flag lets only one request run at a time per candidate.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Threading;
using System.Web;

namespace SylaFen
{
	public class LyricsCandidate
	{
		#region PUBLIC STATIC VARIABLE
		/// <summary>
		/// Maps each match level to a one-letter grade, from exact title and artist (A) down to no
		/// match (F).
		/// </summary>
		public static Dictionary<LyricsMatchLevel, string> matchLevelStrings = new Dictionary<LyricsMatchLevel, string>
		{
			{ LyricsMatchLevel.sameTitleSameArtist, "A" },
			{ LyricsMatchLevel.partialTitleSameArtist, "B" },
			{ LyricsMatchLevel.sameTitlePartialArtist, "C" },
			{ LyricsMatchLevel.partialTitlePartialArtist, "D" },
			{ LyricsMatchLevel.noLyrics, "E" },
			{ LyricsMatchLevel.noMatch, "F" }
		};
		#endregion

		#region ENUM
		/// <summary>
		/// Bit 0b010 marks any match, 0b100 an exact title and 0b1000 an exact artist. For example,
		/// sameTitleSameArtist is 0b010 + 0b1100 = 0b1110, so HasFlag(sameTitle) and
		/// HasFlag(sameArtist) both hold.
		/// </summary>
		[Flags]
		public enum LyricsMatchLevel
		{
			noMatch = 0b000,
			noLyrics = 0b001,
			partialTitlePartialArtist = 0b010,
			sameTitlePartialArtist = partialTitlePartialArtist + 0b100,
			partialTitleSameArtist = partialTitlePartialArtist + 0b1000,
			sameTitleSameArtist = partialTitlePartialArtist + 0b1100,
			anyMatch = 0b010,
			sameTitle = 0b100,
			sameArtist = 0b1000
		}
		#endregion

		#region VARIABLE USED IN FINAL HTML.
		public LyricsSearchEngine lyricsSearchEngine;
		public LyricsMatchLevel lyricsMatchLevel;

		public string searchedTitle = "";
		public string searchedArtist = "";
		public string firstLine = "";
		public string absoluteSongUri;
		public string songUri = "";
		public string songId = "";
		public string token = "";
		public string lyricist = "";
		public string composer = "";
		public string body = "";
		#endregion

		#region MANAGE REQUESTING SONG
		/// <summary>
		/// Holds 0 when idle and 1 while RequestLyrics runs; RequestLyrics sets it through
		/// Interlocked.
		/// </summary>
		public int requesting = 0;
		#endregion

		#region FUNCTIONS
		public string GetFormattedBody(LyricsTarget lyricsTarget)
		{
			// A candidate without a body formats to an empty string, whatever the format says.
			if (body == null || body.Length == 0)
			{
				return "";
			}

			string currentFormat = SylaFen.preferences.lyricsFileFormat;
			// Tokens match case-insensitively. The lambda replacements insert field values
			// literally, so a $ in the lyrics is not read as a group reference.
			currentFormat = Regex.Replace(currentFormat, "\\[Title\\]", m => searchedTitle, RegexOptions.IgnoreCase);
			currentFormat = Regex.Replace(currentFormat, "\\[Artist\\]", m => searchedArtist, RegexOptions.IgnoreCase);
			currentFormat = Regex.Replace(currentFormat, "\\[Lyricist\\]", m => lyricist, RegexOptions.IgnoreCase);
			currentFormat = Regex.Replace(currentFormat, "\\[Composer\\]", m => composer, RegexOptions.IgnoreCase);
			currentFormat = Regex.Replace(currentFormat, "\\[Body\\]", m => body, RegexOptions.IgnoreCase);
			currentFormat = Regex.Replace(currentFormat, "\\[SearchEngine\\]", m => lyricsSearchEngine.name, RegexOptions.IgnoreCase);
			currentFormat = Regex.Replace(currentFormat, "\\[URI\\]", m => HttpUtility.UrlDecode(absoluteSongUri), RegexOptions.IgnoreCase);
			currentFormat = SylaFen.ReplacePlaceholder(currentFormat, lyricsTarget, false);

			if (SylaFen.preferences.expandingRepetition)
			{
				MatchCollection matchCollection = Regex.Matches(currentFormat, SylaFen.preferences.repeatSigns);
				if (matchCollection.Count >= 0)
				{
					foreach (Match match in matchCollection)
					{
						// Finds the first span enclosed by two copies of the matched mark. It
						// replaces that span with its inner text, then replaces each occurrence of
						// the whole sign match with the same text.
						Match matchRepeat = Regex.Match(currentFormat, match.Groups["mark"].Value + "(.+?)" + match.Groups["mark"].Value, RegexOptions.Singleline);
						if (matchRepeat.Success)
						{
							currentFormat = currentFormat.Replace(matchRepeat.Groups[0].Value, matchRepeat.Groups[1].Value);
							currentFormat = currentFormat.Replace(match.Groups[0].Value, matchRepeat.Groups[1].Value);
						}
					}
				}
			}
			return currentFormat;
		}

		public async Task<bool> RequestLyrics(bool logging, CancellationToken token)
		{
			// Exchange returns the old value, so only the caller that flips 0 to 1 runs the
			// request. Any concurrent caller gets false at once.
			if (Interlocked.Exchange(ref requesting, 1) == 0)
			{
				try
				{
					return await lyricsSearchEngine.RequestLyrics(this, logging, token);
				}
				finally
				{
					// The reset is in finally, so a thrown or cancelled request does not leave the
					// flag at 1.
					Interlocked.Exchange(ref requesting, 0);
				}
			}
			return false;
		}

		public string ReplacePlaceholder(string input)
		{
			input = Regex.Replace(input, "%SongId%", songId, RegexOptions.IgnoreCase);
			input = Regex.Replace(input, "%Token%", this.token, RegexOptions.IgnoreCase);
			return input;
		}
		#endregion
	}
}
