/*
 * Tests LyricsSearchEngine.SearchCandidate against a local Site: match levels, merging of repeated
 * results, POST form encoding and the limits on following result pages. The search returns an int:
 * -1 when not asked to auto-request, the index of the best candidate when asked, and -2 after a
 * non-OK answer. A callback reports each candidate as new or raised.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace SylaFen.Tests
{
	public class SearchTests
	{
		static Task<int> Search(LyricsSearchEngine engine, string title, string artist, LyricsTarget target, bool autoRequest, List<string> notices = null)
		{
			// The callback's candidate value is written after "new " or "raised ", so a notice
			// such as "raised 1" names the candidate that changed.
			return engine.SearchCandidate(title, artist, target, autoRequest, false, CancellationToken.None, 0,
				(t, c, found) => notices?.Add((found ? "new " : "raised ") + c));
		}

		[Fact]
		public async Task SearchSetsMatchLevelsRaisesDuplicatesWithoutRepeatingAndStopsOnANonOkAnswer()
		{
			App.Reset();
			using (Site site = new Site()) {
				string results = Site.Results(
					"/s/1", "Song", "Band",
					"/s/2", "SongLive", "Band",
					"/s/3", "Song", "Band &amp; Friends",
					"/s/4", "SongLive", "TheBandX",
					"/s/5", "Other", "Band",
					"/s/6", "Song", "Nobody");
				site.pages["/search?t=Song&a=Band&p=1"] = results;
				site.pages["/search?t=SongLive&a=Band&p=1"] = results;
				LyricsSearchEngine engine = App.Engine("Site", site.Definition());
				LyricsTarget target = new LyricsTarget();
				List<string> notices = new List<string>();

				// Exact title and artist give A, a longer title B, a longer artist C, and both
				// longer D. Other titles and unrelated artists are not added.
				Assert.Equal(-1, await Search(engine, "Song", "Band", target, false, notices));
				Assert.Equal(new[] { "/s/1 A", "/s/2 B", "/s/3 C", "/s/4 D" },
					target.lyricsCandidateList.Select(c => c.songUri + " " + LyricsCandidate.matchLevelStrings[c.lyricsMatchLevel]));
				// The HTML entity in the artist is decoded.
				Assert.Equal("Band & Friends", target.lyricsCandidateList[2].searchedArtist);
				Assert.Equal("first Song", target.lyricsCandidateList[0].firstLine);

				notices.Clear();
				// Searching SongLive raises /s/2 to A without adding duplicates or lowering /s/1.
				// Only that change is reported, and auto-request returns index 1 as the best.
				Assert.Equal(1, await Search(engine, "SongLive", "Band", target, true, notices));
				Assert.Equal(new[] { "/s/1 A", "/s/2 A", "/s/3 C", "/s/4 D" },
					target.lyricsCandidateList.Select(c => c.songUri + " " + LyricsCandidate.matchLevelStrings[c.lyricsMatchLevel]));
				Assert.Equal(new[] { "raised 1" }, notices);

				// No page exists for Missing, so the site answers non-OK, the search returns -2,
				// and the answer is logged.
				Assert.Equal(-2, await Search(engine, "Missing", "Band", target, false));
				Assert.Contains(App.log, l => l.StartsWith("SiteでOK以外を受信しました"));
			}
		}

		[Fact]
		public async Task PostSearchSendsTheFormWithItsValuesEncodedAndTheRequestHeaders()
		{
			App.Reset();
			using (Site site = new Site()) {
				site.pages["/search"] = Site.Results("/s/1", "Rock &amp; Roll", "A+B");
				LyricsSearchEngine engine = App.Engine("Post", site.Definition("SearchUri=" + site.url + "/search",
					"HttpMethod=POST", "PostParameter=t=%Title%&a=%Artist%", "Header=Referer: " + site.url + "/"));
				LyricsTarget target = new LyricsTarget();

				Assert.Equal(0, await Search(engine, "Rock & Roll", "A+B", target, true));
				// Values are form-encoded: a space becomes "+", "&" becomes %26, and "+" becomes
				// %2b.
				Assert.Equal(new[] { "POST /search t=Rock+%26+Roll&a=A%2bB" }, site.requests);
			}
		}

		[Fact]
		public async Task PagerAndMaxPageLimitThePagesAndNextPageIsFollowedWhileItIsThere()
		{
			App.Reset();
			// The pager links reach page 5, but searchMaxPage caps the search at 3 pages.
			SylaFen.preferences.searchMaxPage = 3;
			using (Site site = new Site()) {
				string pager = "<div class=\"pager\"><a href=\"?p=2\">2</a> <a href=\"?p=5\">5</a></div>";
				site.pages["/search?t=X&a=&p=1"] = Site.Results("/s/1", "X", "A") + pager;
				site.pages["/search?t=X&a=&p=2"] = Site.Results("/s/2", "X", "B");
				site.pages["/search?t=X&a=&p=3"] = Site.Results("/s/3", "X", "C");
				LyricsSearchEngine paged = App.Engine("Paged", site.Definition("Pager=<div class=\"pager\">.*?</div>", "MaxPage=p=(\\d+)"));

				await Search(paged, "X", "", new LyricsTarget(), false);
				Assert.Equal(new[] { "GET /search?t=X&a=&p=1", "GET /search?t=X&a=&p=2", "GET /search?t=X&a=&p=3" }, site.requests);

				site.requests.Clear();
				// The href is used exactly as captured, so &amp; is requested as it stands.
				site.pages["/next?t=X"] = Site.Results("/s/1", "X", "A") + "<a class=\"next\" href=\"/next?t=X&amp;n=2\">";
				site.pages["/next?t=X&amp;n=2"] = Site.Results("/s/2", "X", "B");
				LyricsSearchEngine following = App.Engine("Following", site.Definition("SearchUri=" + site.url + "/next?t=%Title%", "NextPage=<a class=\"next\" href=\"([^\"]+)\">"));
				LyricsTarget target = new LyricsTarget();

				await Search(following, "X", "", target, false);
				// The next link is followed while a page has one, and the search stops at the page
				// that does not.
				Assert.Equal(new[] { "GET /next?t=X", "GET /next?t=X&amp;n=2" }, site.requests);
				Assert.Equal(2, target.lyricsCandidateList.Count);
			}
		}
	}
}
