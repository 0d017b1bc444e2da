/*
 * Tests the helpers the search and output jobs rely on: encoding detection, cue sheet parsing,
 * reading and validating engine definitions, body formatting, placeholder replacement, title
 * cutting, target status symbols and the enabled-engine index lists. Most tests call App.Reset
 * first so that preferences and the engine list start from defaults.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Status = SylaFen.LyricsTarget.LyricsTargetStatus;

namespace SylaFen.Tests
{
	/// <summary>The rules that the jobs rest on.</summary>
	public class RulesTests
	{
		[Fact]
		public void GetCodeTellsTheEncodingOfJapaneseText()
		{
			string text = "ありがとう、またね";
			// UTF-16 bytes for "ab" are told apart from plain ASCII.
			Assert.Equal(Encoding.Unicode, SylaFen.GetCode(Encoding.Unicode.GetBytes("ab")));
			Assert.Equal(Encoding.ASCII, SylaFen.GetCode(Encoding.ASCII.GetBytes("TITLE \"a\"")));
			// Each Japanese code page used to encode the same text is reported back by its code
			// page number.
			Assert.Equal(50220, SylaFen.GetCode(Encoding.GetEncoding(50220).GetBytes(text)).CodePage);
			Assert.Equal(932, SylaFen.GetCode(Encoding.GetEncoding(932).GetBytes(text)).CodePage);
			Assert.Equal(51932, SylaFen.GetCode(Encoding.GetEncoding(51932).GetBytes(text)).CodePage);
			Assert.Equal(Encoding.UTF8, SylaFen.GetCode(Encoding.UTF8.GetBytes(text)));
			// Bytes that fit none of the encodings give null.
			Assert.Null(SylaFen.GetCode(new byte[] { 0x80, 0x80, 0x80 }));
		}

		[Fact]
		public void CueSheetTracksTakeTheSheetPerformerUnlessTheyHaveTheirOwnAndSkipRemarks()
		{
			App.Reset();
			string cue = Path.Combine(App.TempFolder(), "a.cue");
			// REM lines are skipped, including a REM PERFORMER inside track 1, so track 1 keeps
			// the sheet's performer. The sheet is written in code page 932.
			File.WriteAllText(cue, "REM GENRE Pop\r\nPERFORMER \"Band\"\r\nTITLE \"Album\"\r\n  TRACK 01 AUDIO\r\n    TITLE \"One\"\r\n    REM PERFORMER \"Nobody\"\r\n"
				+ "  TRACK 02 AUDIO\r\n    TITLE \"Two\"\r\n    PERFORMER \"Guest\"\r\n  TRACK 03 AUDIO\r\n    TITLE \"Three\"\r\n", Encoding.GetEncoding(932));
			List<string> tracks = new List<string>();

			// The callback gets one call per track with the track number, title, artist and the
			// sheet's TITLE as album.
			SylaFen.OpenCueFile(cue, (path, isCue, title, artist, album, number) => tracks.Add(string.Join("/", number, title, artist, album)));

			Assert.Equal(new[] { "01/One/Band/Album", "02/Two/Guest/Album", "03/Three/Band/Album" }, tracks);

			// A UTF-8 sheet with a BOM, read with auto: its first line's value has no leading character.
			File.WriteAllText(cue, "PERFORMER \"月見ソーダ\"\r\n  TRACK 01 AUDIO\r\n    TITLE \"風\"\r\n", new UTF8Encoding(true));
			tracks.Clear();
			SylaFen.OpenCueFile(cue, (path, isCue, title, artist, album, number) => tracks.Add(string.Join("/", number, title, artist, album)));
			// The sheet has no top-level TITLE, so the album is empty.
			Assert.Equal(new[] { "01/風/月見ソーダ/" }, tracks);
		}

		[Fact]
		public void ReadFromFileNeedsAKnownTypeLineAndWarnsOfAnUnreadableLine()
		{
			App.Reset();
			// Type=1 selects the regex engine. A line starting with ";" is ignored, and Header
			// splits "Referer: x" into a name and a value.
			LyricsSearchEngine engine = App.Engine("Known", "Type=1\n; comment\nComment=c\nBogus=1\nHeader=Referer: x");
			Assert.IsType<RegexLyricsSearchEngine>(engine);
			Assert.Equal(new[] { "Known", "c", "x" }, new[] { engine.name, engine.comment, engine.headers["Referer"] });
			// Only the unknown Bogus line is logged, together with the engine's name.
			Assert.Equal(new[] { "Knownで読み込めない行がありました\r\nBogus=1" }, App.log);

			// An unknown type, a non-numeric type or no Type line at all gives no engine.
			Assert.Null(App.Engine("Unknown", "Type=2"));
			Assert.Null(App.Engine("NoNumber", "Type=x"));
			Assert.Null(App.Engine("NoType", "Comment=c"));
		}

		[Fact]
		public void ValidateReportsEveryMissingOrInvalidPattern()
		{
			App.Reset();
			// A valid definition yields an empty message.
			Assert.Equal("", App.Engine("Valid", Site.Idle()).Validate(""));

			LyricsSearchEngine engine = App.Engine("Broken", "Type=1\nHttpMethod=POST\nSearchUri=http://localhost/\nPager=(\nSong=[\nTitle=t\nArtist=a");
			string message = engine.Validate("");

			Assert.False(engine.Valid);
			// Only lines ending in ません are compared, in the order Validate reports them.
			Assert.Equal(new[] {
				"POSTを指定しているのにパラメーターがありません", "Pagerを指定しているのにMaxPageの指定がありません", "Resultがありません",
				"Songの正規表現が正しくありません", "BodyかXhrBodyがありません", "Pagerの正規表現が正しくありません",
				"MaxPageの正規表現が正しくありません" },
				message.Split(new[] { "\r\n" }, System.StringSplitOptions.None).Where(l => l.EndsWith("ません")));
			// A GET search whose URI has neither %Title% nor %Artist% is also reported.
			Assert.Contains("GETを指定しているのに、URI内に%Title%, %Artist%がありません",
				App.Engine("Get", Site.Idle("SearchUri=http://localhost/")).Validate(""));
		}

		static LyricsTarget Target(string fullPath = "/music/disc.flac")
		{
			// The title "A/B" holds a character not allowed in file names, to test safe
			// replacement.
			return new LyricsTarget { fullPath = fullPath, fileName = Path.GetFileName(fullPath), title = "A/B", artist = "Band", album = "Album", trackNumber = "01" };
		}

		[Fact]
		public void FormattedBodyFillsTheTagsAndExpandsRepetitions()
		{
			App.Reset();
			// Tag names are matched without case ([title] works). The %Album% placeholder is
			// filled from the target.
			SylaFen.preferences.lyricsFileFormat = "[title]/[Artist]/[Lyricist]/[Composer]/[SearchEngine]/[URI]/%Album%\n[Body]";
			LyricsCandidate candidate = new LyricsCandidate {
				lyricsSearchEngine = App.Engine("Site", "Type=1"), searchedTitle = "Song", searchedArtist = "Band", lyricist = "L", composer = "C",
				absoluteSongUri = "http://localhost/s/%E3%81%82", body = "#ah ah#\nla\n#" };

			// Title and artist come from the searched values, and the URI is shown decoded. The
			// repetition marks stay as they are while expandingRepetition is off.
			Assert.Equal("Song/Band/L/C/Site/http://localhost/s/あ/Album\n#ah ah#\nla\n#", candidate.GetFormattedBody(Target()));
			SylaFen.preferences.expandingRepetition = true;
			// With expansion on, "#ah ah#" is written without its marks, and the lone "#" later
			// repeats that block.
			Assert.Equal("Song/Band/L/C/Site/http://localhost/s/あ/Album\nah ah\nla\nah ah", candidate.GetFormattedBody(Target()));
			candidate.body = "";
			// An empty body gives an empty result, header lines included.
			Assert.Equal("", candidate.GetFormattedBody(Target()));
		}

		[Fact]
		public void PlaceholdersAreReplacedWithoutCaseAndTagsMadeFileNameSafe()
		{
			string input = "%fullpath%|%FileName%|%EXTENSION%|%Title%|%Artist%|%Album%|%TrackNumber%";

			// FileName drops the extension and Extension drops the dot. With true, the "/" in the
			// title becomes "_".
			Assert.Equal("/music/disc.flac|disc|flac|A_B|Band|Album|01", SylaFen.ReplacePlaceholder(input, Target(), true));
			Assert.Equal("/music/disc.flac|disc|flac|A/B|Band|Album|01", SylaFen.ReplacePlaceholder(input, Target(), false));
			// A null character is replaced just like a slash.
			Assert.Equal("a_b_c", SylaFen.ValidateFileName("a/b\0c"));
		}

		[Fact]
		public void CuttingRemovesSupplementaryInformationByMode()
		{
			App.Reset();
			string pattern = SylaFen.preferences.titleSupplementarInformation;
			SylaFen.preferences.supplementarInformationKeyword = @"\s*\(live\)";

			// none leaves the title as it is, simple cuts everything from the first bracket on,
			// and keyword removes only the part matching the keyword, here matched without case.
			Assert.Equal("Song (Live) [2020]", SylaFen.CutSupplementaryInformation("Song (Live) [2020]", pattern, Preferences.Cutting.none));
			Assert.Equal("Song", SylaFen.CutSupplementaryInformation("Song (Live) [2020]", pattern, Preferences.Cutting.simple));
			Assert.Equal("Song [2020]", SylaFen.CutSupplementaryInformation("Song (Live) [2020]", pattern, Preferences.Cutting.keyword));
		}

		[Fact]
		public void CheckStatusClearsRunningAndSetsOneOutcomeThatTheSymbolShowsByPriority()
		{
			App.Reset();
			// A target running in auto mode shows ☆.
			LyricsTarget target = new LyricsTarget { status = Status.runningAutoMode };
			Assert.Equal("☆", target.StatusSymbol);

			// Every call clears the running flag. The first argument gives existence and the
			// second marks a result with no outcome: false, true leaves none, and false, false
			// sets failure.
			target.CheckStatus(false, true);
			Assert.Equal(Status.none, target.status);
			target.CheckStatus(false, false);
			Assert.Equal(Status.failure, target.status);
			target.lyricsCandidateList.Add(new LyricsCandidate());
			target.CheckStatus(false, false);
			// With a candidate in the list, candidate is added beside failure.
			Assert.Equal(Status.failure | Status.candidate, target.status);
			target.CheckStatus(true, false);

			// Running beats existence, existence (○) beats candidate, and candidate (△) beats
			// failure.
			Assert.Equal(new[] { "※", "○", "△", "×", "－" }, new[] {
				Status.runningCandidateSearch | Status.existence, target.status, Status.candidate | Status.failure, Status.failure, Status.none }
				.Select(LyricsTarget.GetStatusSymbol));
		}

		[Fact]
		public void EnabledEngineIndicesKeepEachListsOrderButOnlyEnginesEnabledForAll()
		{
			App.Reset();
			foreach (string name in new[] { "A", "B", "C" }) SylaFen.lyricsSearchEngineList.Add(App.Engine(name, "Type=1"));
			SylaFen.preferences.NormalizeMySelectionData();
			// List 0 is the whole engine list; disabling B there removes it from every list.
			SylaFen.preferences.mySelectionData[0][1].enabled = false;
			// List 2 is reversed to C, B, A and then C is disabled, so only A (index 0) is left
			// there.
			SylaFen.preferences.mySelectionData[2].Reverse();
			SylaFen.preferences.mySelectionData[2][0].enabled = false;

			SylaFen.CreateEnabledLyricsSearchEngineIndecies();

			Assert.Equal(new[] { "0 2", "0 2", "0", "0 2", "0 2", "0 2" },
				SylaFen.enabledLyricsSearchEngineIndecies.Select(l => string.Join(" ", l)));
		}
	}
}
