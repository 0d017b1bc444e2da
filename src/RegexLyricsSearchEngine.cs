/*
 * Drives a lyrics site that is described entirely by regular expressions read from configuration
 * lines. ReadLine fills the pattern fields, Reset restores their defaults, and Validate reports
 * missing or malformed patterns by appending to a message and clearing valid. SearchCandidate
 * requests result pages and cuts each song entry out of the Result region. It compares each
 * entry's artist and title with the search terms through Match, then adds or upgrades
 * LyricsCandidate entries on the shared LyricsTarget under its reader/writer lock. RequestLyrics
 * then fetches a candidate's song page, an optional token and an optional XHR response, and
 * extracts lyricist, composer and a normalized body.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Web;
using System.Net;

namespace SylaFen {
	/// <summary>
	/// Every pattern field is run with RegexOptions.Singleline, so '.' also crosses line breaks.
	/// </summary>
	public class RegexLyricsSearchEngine : LyricsSearchEngine {

		/// <summary>
		/// Finds the pager region of the first result page; MaxPage is then searched only inside
		/// that match.
		/// </summary>
		public string pager = "";
		/// <summary>
		/// Searched right to left inside the Pager match, so the last hit wins; group 1 must parse
		/// as an int page number. Null by default and required whenever Pager is set.
		/// </summary>
		public string maxPage;
		/// <summary>
		/// Group 1 is the next results link, absolute or relative to searchUri; setting it lets the
		/// search walk up to searchMaxPage pages.
		/// </summary>
		public string nextPage = "";
		/// <summary>
		/// Cuts the result region out of the page; only its matched text is searched for Song
		/// entries.
		/// </summary>
		public string result;
		/// <summary>
		/// Matched repeatedly inside the Result text; each match is one song entry that Artist,
		/// Title, SongId and FirstLine are run against.
		/// </summary>
		public string song;
		/// <summary>
		/// With song pages, group 1 is the song URI and group 2 the title; with noSongPage, group 1
		/// is the title.
		/// </summary>
		public string title;
		public string artist;
		/// <summary>
		/// Group 1 becomes the candidate's firstLine with HTML tags stripped.
		/// </summary>
		public string firstLine = "";
		/// <summary>
		/// Group 1 is stored as the candidate's songId and, with noSongPage, is what duplicates are
		/// compared on.
		/// </summary>
		public string songId = "";
		/// <summary>
		/// Lyricist, Composer and Body read the song page and take precedence over their Xhr
		/// counterparts, which read the XHR response.
		/// </summary>
		public string lyricist = "";
		public string composer = "";
		public string body = "";
		/// <summary>
		/// Group 1, found on the song page, is a URI whose response is searched with Token; group 1
		/// of that match becomes the candidate's token.
		/// </summary>
		public string tokenUri = "";
		public string token = "";
		public string xhrLyricist = "";
		public string xhrComposer = "";
		public string xhrBody = "";
		/// <summary>
		/// Every match of this pattern is deleted from the extracted body before line breaks are
		/// normalized.
		/// </summary>
		public string ignoredElement = "";

		/// <summary>
		/// Result, Song, Title and Artist must be non-empty, and at least one of Body and XhrBody
		/// must be present; optional patterns are syntax-checked only when set. Each problem
		/// appends a line to message and clears valid.
		/// </summary>
		public override string Validate(string message) {
			// Reports a null or empty required field, otherwise checks its syntax; null is handled
			// here because these fields reset to null.
			string CheckField(string s, string field, string name) {
				if(field == null || field.Length == 0) {
					s += name + "がありません\r\n";
					valid = false;
				} else {
					s = SylaFen.CheckRegex(s, field, name, ref valid);
				}
				return s;
			}
			// The base class appends its lines to message and returns the whole text.
			message = base.Validate(message);
			// MaxPage only has meaning inside a Pager match, so it is required alongside Pager.
			if(pager.Length > 0) {
				if(maxPage == null || maxPage.Length == 0) {
						message += "Pagerを指定しているのにMaxPageの指定がありません\r\n";
						valid = false;
				}
			}
			message = CheckField(message, result, "Result");
			message = CheckField(message, song, "Song");
			message = CheckField(message, title, "Title");
			message = CheckField(message, artist, "Artist");
			if(body.Length == 0 && xhrBody.Length == 0) {
				message += "BodyかXhrBodyがありません\r\n";
				valid = false;
			}
			if(pager.Length > 0) {
				message = SylaFen.CheckRegex(message, pager, "Pager", ref valid);
				message = SylaFen.CheckRegex(message, maxPage, "MaxPage", ref valid);
			}
			if(nextPage.Length > 0) {
				message = SylaFen.CheckRegex(message, nextPage, "nextPage", ref valid);
			}
			if(firstLine.Length > 0) {
				message = SylaFen.CheckRegex(message, firstLine, "FirstLine", ref valid);
			}
			if(lyricist.Length > 0) {
				message = SylaFen.CheckRegex(message, lyricist, "Lyricist", ref valid);
			}
			if(composer.Length > 0) {
				message = SylaFen.CheckRegex(message, composer, "Composer", ref valid);
			}
			if(body.Length > 0) {
				message = SylaFen.CheckRegex(message, body, "Body", ref valid);
			}
			if(ignoredElement.Length > 0) {
				message = SylaFen.CheckRegex(message, ignoredElement, "IgnoredElement", ref valid);
			}
			if(songId.Length > 0) {
				message = SylaFen.CheckRegex(message, songId, "SongId", ref valid);
			}
			if(token.Length > 0) {
				message = SylaFen.CheckRegex(message, token, "Token", ref valid);
			}
			if(tokenUri.Length > 0) {
				message = SylaFen.CheckRegex(message, tokenUri, "TokenUri", ref valid);
			}
			if(xhrLyricist.Length > 0) {
				message = SylaFen.CheckRegex(message, xhrLyricist, "XhrLyricist", ref valid);
			}
			if(xhrComposer.Length > 0) {
				message = SylaFen.CheckRegex(message, xhrComposer, "XhrComposer", ref valid);
			}
			if(xhrBody.Length > 0) {
				message = SylaFen.CheckRegex(message, xhrBody, "XhrBody", ref valid);
			}
			return message;
		}

		/// <summary>
		/// Offers the line first to the base class, then to each key in turn; the first reader that
		/// accepts it ends the search. A line no reader accepts is logged as a warning and yields
		/// false.
		/// </summary>
		public override bool ReadLine(string line) {
			if(base.ReadLine(line)) return true;
			if(ReadStringField(line, "Pager", ref pager)) return true;
			if(ReadStringField(line, "MaxPage", ref maxPage)) return true;
			if(ReadStringField(line, "NextPage", ref nextPage)) return true;
			if(ReadStringField(line, "Result", ref result)) return true;
			if(ReadStringField(line, "Song", ref song)) return true;
			if(ReadStringField(line, "Title", ref title)) return true;
			if(ReadStringField(line, "Artist", ref artist)) return true;
			if(ReadStringField(line, "FirstLine", ref firstLine)) return true;
			if(ReadStringField(line, "SongId", ref songId)) return true;
			if(ReadStringField(line, "Lyricist", ref lyricist)) return true;
			if(ReadStringField(line, "Composer", ref composer)) return true;
			if(ReadStringField(line, "Body", ref body)) return true;
			if(ReadStringField(line, "TokenUri", ref tokenUri)) return true;
			if(ReadStringField(line, "Token", ref token)) return true;
			if(ReadStringField(line, "XhrLyricist", ref xhrLyricist)) return true;
			if(ReadStringField(line, "XhrComposer", ref xhrComposer)) return true;
			if(ReadStringField(line, "XhrBody", ref xhrBody)) return true;
			if(ReadStringField(line, "IgnoredElement", ref ignoredElement)) return true;
			if(ReadStringField(line, "SongIdFromUri", ref songIdFromUri)) return true;
			SylaFen.writeLog(SylaFen.LogType.warning, name + "で読み込めない行がありました\r\n" + line);
			return false;
		}

		/// <summary>
		/// Required patterns go back to null and optional ones to empty strings, because Validate
		/// and the search code read the optional ones' Length directly without a null check.
		/// </summary>
		public override void Reset() {
			base.Reset();
			pager = "";
			maxPage = null;
			nextPage = "";
			result = null;
			song = null;
			title = null;
			artist = null;
			firstLine = "";
			songId = "";
			lyricist = "";
			composer = "";
			body = "";
			preBody = false;
			ignoredElement = "";
			tokenUri = "";
			token = "";
			xhrLyricist = "";
			xhrComposer = "";
			xhrBody = "";
		}

		/// <summary>
		/// Runs one match (Singleline unless other options are passed) and, when logging, records
		/// the matched text or a failure under the block name; the match is returned either way for
		/// the caller to test.
		/// </summary>
		public static Match MatchRegexAndWriteLog(string input, string pattern, string block, bool logging, RegexOptions opsions = RegexOptions.Singleline) {
			Match match = Regex.Match(input, pattern, opsions);
			if(logging) {
				if(match.Success) SylaFen.writeLog(SylaFen.LogType.investigation, block + "=" + match.Value);
				else SylaFen.writeLog(SylaFen.LogType.investigation, block + " 正規表現失敗");
			}
			return match;
		}

		/// <summary>
		/// Returns the list index of a candidate to request; -1 when the pages ran out without one;
		/// -2 on a non-OK response or a page where Result or Song does not match; -3 when cancelled
		/// while waiting for the semaphore. An index comes back early for a sameTitleSameArtist hit
		/// with autoRequest set, or for the first new candidate when checkingViability is set.
		/// </summary>
		public override async Task<int> SearchCandidate(
				string searchTitle, string searchArtist,
				LyricsTarget lyricsTarget, bool autoRequest, bool logging,
				CancellationToken cancellationToken,
				int targetIndex, Action<int, int, bool> notifyCandidateFound, bool checkingViability = false) {
			string requestUri = "";
			string nextPageUri = "";
			int currentPage = nBasedIndex;
			int searchPage;
			// Without NextPage only the first page is planned, though a Pager can still widen the
			// range; with NextPage up to searchMaxPage pages are allowed. Example: nBasedIndex 1
			// and searchMaxPage 3 give pages 1 to 3.
			if(nextPage.Length == 0) searchPage = nBasedIndex;
			else searchPage = SylaFen.preferences.searchMaxPage - 1 + nBasedIndex;
			currentPage = nBasedIndex;
			while(currentPage <= searchPage) {
				// A link taken from the previous page's NextPage is used once and then cleared;
				// otherwise the URI is built from the page number.
				if(nextPageUri.Length == 0) requestUri = CreateRequestUri(searchTitle, searchArtist, currentPage);
				else {
					requestUri = nextPageUri;
					nextPageUri = "";
				}
				if(logging) SylaFen.writeLog(SylaFen.LogType.investigation, "RequestUri=" + requestUri);
				try {
					// The semaphore guards only the interval delay and is released before the
					// request is sent; a cancellation inside the delay is not caught here and
					// reaches the caller.
					await semaphore.WaitAsync(cancellationToken);
				} catch(OperationCanceledException) {
					return -3;
				}
				try {
					await DelayWhileInterval(cancellationToken);
				} finally {
					semaphore.Release();
				}
				HttpResponseMessage response;
				if(httpMethod == HttpMethod.Get) {
					response = await httpClient.GetAsync(requestUri, cancellationToken);
				} else {
					StringContent content = CreatePostContent(searchTitle, searchArtist, logging);
					response = await PostAsync(requestUri, content, value => value, cancellationToken);
				}
				bool responseCodeLogged = false;
				if(logging) {
					SylaFen.writeLog(SylaFen.LogType.investigation, "ResponseCode=" + response.ReasonPhrase);
					responseCodeLogged = true;
				}
				// A non-OK status is written as a warning only when investigation logging has not
				// already recorded it.
				if(response.StatusCode != HttpStatusCode.OK) {
					if(!responseCodeLogged) SylaFen.writeLog(SylaFen.LogType.warning, name + "でOK以外を受信しました\r\nTitle:" + searchTitle + "  Artist:" + searchArtist + "  ResponseCode=" + response.ReasonPhrase);
					return -2;
				}
				string responseContent = await response.Content.ReadAsStringAsync();
				Match match;
				// removedSymbol matches are stripped from both search terms and from every found
				// artist and title before comparing, so symbols on either side do not block a
				// match.
				string mSearchArtist = Regex.Replace(searchArtist, SylaFen.preferences.removedSymbol, "");
				string mSearchTitle = Regex.Replace(searchTitle, SylaFen.preferences.removedSymbol, "");
				match = MatchRegexAndWriteLog(responseContent, result, "Result", logging, RegexOptions.Singleline);
				if(!match.Success) return -2;
				MatchCollection matches = Regex.Matches(match.Value, song, RegexOptions.Singleline);
				if(matches.Count == 0) {
					if(logging) SylaFen.writeLog(SylaFen.LogType.investigation, "Song 正規表現失敗");
					return -2;
				}
				foreach(Match match_s in matches) {
					if(logging) SylaFen.writeLog(SylaFen.LogType.investigation, "Song=" + match_s.Value);
					match = MatchRegexAndWriteLog(match_s.Value, artist, "Artist", logging, RegexOptions.Singleline);
					if(match.Success) {
						LyricsCandidate.LyricsMatchLevel level = LyricsCandidate.LyricsMatchLevel.noMatch;
						string dArtist = Regex.Unescape(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
						// The artist must equal the search artist, which adds sameArtist, or one
						// must contain the other, ignoring case; otherwise the entry is skipped
						// before Title is tried.
						if(Match(Regex.Replace(dArtist, SylaFen.preferences.removedSymbol, ""), mSearchArtist,
								LyricsCandidate.LyricsMatchLevel.sameArtist, ref level)) {
							// Every entry reaching here gets the partialTitlePartialArtist bits,
							// the same value RequestLyrics compares against before fetching.
							level |= (LyricsCandidate.LyricsMatchLevel.partialTitlePartialArtist);
							match = MatchRegexAndWriteLog(match_s.Value, title, "Title", logging, RegexOptions.Singleline);
							if(match.Success) {
								//Songの正規表現でSongIDが発見できなければスキップ
								Match matchSongId = null;
								if(songId.Length > 0) {
									matchSongId = MatchRegexAndWriteLog(match_s.Value, songId, "SongId", logging, RegexOptions.Singleline);
									if(!matchSongId.Success) continue;
								}
								string dTitle;
								// Group 1 holds the title only when there is no song page;
								// otherwise it holds the song URI stored below.
								if(noSongPage) dTitle = Regex.Unescape(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
								else dTitle = Regex.Unescape(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
								if(Match(Regex.Replace(dTitle, SylaFen.preferences.removedSymbol, ""), mSearchTitle,
										LyricsCandidate.LyricsMatchLevel.sameTitle, ref level)) {
									//検出
									//同じLyricsTargetで既存のlyricsCandidateはないか
									LyricsCandidate lc = null;
									int indexOfCandidates;
									try {
										// The upgradeable read lock lets this search scan the list
										// alongside other readers and take the write lock inside
										// it for an upgrade.
										lyricsTarget.ExclusiveControl.EnterUpgradeableReadLock();
										//SongページがないときはSongIdもチェック
										Match matchBase;
										// Duplicates are identified by this engine plus group 1 of
										// the song id match or of the Title match, compared with
										// the stored songId or songUri.
										if(noSongPage) matchBase = matchSongId;
										else matchBase = match;
										for(indexOfCandidates = 0; indexOfCandidates < lyricsTarget.lyricsCandidateList.Count;
												indexOfCandidates++) {
											lc = lyricsTarget.lyricsCandidateList[indexOfCandidates];
											// string.Compare without options is case-sensitive, so
											// an id or URI differing only in letter case counts as
											// a new candidate.
											if(lc.lyricsSearchEngine == this && string.Compare(noSongPage ? lc.songId : lc.songUri, matchBase?.Groups[1].Value) == 0) break;
										}
										if(indexOfCandidates != lyricsTarget.lyricsCandidateList.Count) {
											// An existing candidate is only ever raised, never
											// lowered; the notification passes false to mark an
											// update rather than an addition.
											if(level > lc.lyricsMatchLevel) {
												try {
													lyricsTarget.ExclusiveControl.EnterWriteLock();
													lc.lyricsMatchLevel = level;
													notifyCandidateFound?.Invoke(targetIndex, indexOfCandidates, false);
												} finally {
													lyricsTarget.ExclusiveControl.ExitWriteLock();
												}
												if(autoRequest && level == LyricsCandidate.LyricsMatchLevel.sameTitleSameArtist) {
													return indexOfCandidates;
												}
											}
											// A duplicate never becomes a second candidate,
											// whether or not its level was raised.
											continue;
										}
									} finally {
										// The read lock is released before the new candidate is
										// built, and the add below takes a separate write lock.
										lyricsTarget.ExclusiveControl.ExitUpgradeableReadLock();
									}
									//無かったら新規に深度Firstで詰める
									lc = new LyricsCandidate();
									lc.lyricsSearchEngine = this;
									lc.lyricsMatchLevel = level;
									// Group 1 of the Title match is the song URI that
									// RequestLyrics later resolves against searchUri.
									if(!noSongPage) lc.songUri = match.Groups[1].Value;
									if(songId.Length > 0) {
										lc.songId = matchSongId.Groups[1].Value;
									}
									lc.searchedTitle = dTitle;
									lc.searchedArtist = dArtist;
									if(firstLine.Length > 0) {
										match = MatchRegexAndWriteLog(match_s.Value, firstLine, "FirstLine", logging);
										if(match.Success) {
											lc.firstLine = Regex.Replace(
												HttpUtility.HtmlDecode(match.Groups[1].Value).Trim(), "<.+?>", "");
										}
									}
									int candidateIndex;
									try {
										lyricsTarget.ExclusiveControl.EnterWriteLock();
										lyricsTarget.lyricsCandidateList.Add(lc);
										// The index is read under the same write lock as the Add,
										// so it is this candidate's position.
										candidateIndex = lyricsTarget.lyricsCandidateList.Count - 1;
										// Flags the target as having at least one candidate.
										lyricsTarget.status |= LyricsTarget.LyricsTargetStatus.candidate;
										notifyCandidateFound?.Invoke(targetIndex, candidateIndex, true);
									} finally {
										lyricsTarget.ExclusiveControl.ExitWriteLock();
									}

									// A viability check stops at the first new candidate of any
									// level; a normal search continues to the next entry unless
									// autoRequest is set and both title and artist match exactly.
									if((autoRequest && level == LyricsCandidate.LyricsMatchLevel.sameTitleSameArtist) ||
											checkingViability) {
										return candidateIndex;
									}
								}
							}
						}
					}
				}
				//PagerがありnBasedの１ページ目だった。MaxPageを選んで復讐
				if(currentPage == nBasedIndex && pager.Length > 0) {
					// Only on the first page, the last number inside the Pager region sets the
					// final page, capped at searchMaxPage pages. Example: nBasedIndex 0,
					// searchMaxPage 5 and a pager ending in 12 give pages 0 to 4.
					match = MatchRegexAndWriteLog(responseContent, pager, "Pager", logging, RegexOptions.Singleline);
					if(match.Success) {
						match = MatchRegexAndWriteLog(match.Value, maxPage, "MaxPage", logging, RegexOptions.RightToLeft | RegexOptions.Singleline);
						if(match.Success) {
							if(int.TryParse(match.Groups[1].Value, out int lastPage)) {
								searchPage = lastPage;
								if(searchPage > SylaFen.preferences.searchMaxPage - 1 + nBasedIndex) {
									searchPage = SylaFen.preferences.searchMaxPage - 1 + nBasedIndex;
								}
							} else if(logging) SylaFen.writeLog(SylaFen.LogType.investigation, "MaxPage 検出失敗\r\n");
						}
					}
				}
				//NextPageが指定されている場合NextPageから次ページ取得
				if(nextPage.Length > 0) {
					match = MatchRegexAndWriteLog(responseContent, nextPage, "NextPage", logging, RegexOptions.Singleline);
					// A page without a NextPage link ends the walk, and the method falls through
					// to -1.
					if(!match.Success) break;
					Uri nextUri = new Uri(match.Groups[1].Value, UriKind.RelativeOrAbsolute);
					if(nextUri.IsAbsoluteUri) {
						nextPageUri = nextUri.ToString();
					} else {
						//ホストのみ
						Uri fullUri;
						// A relative link is resolved against searchUri; if that fails,
						// nextPageUri stays empty and the next URI is built from the page number
						// instead.
						if(Uri.TryCreate(new Uri(searchUri), nextUri, out fullUri)) {
							nextPageUri = fullUri.ToString();
						}
					}
				}
				currentPage++;
			}
			return -1;
		}

		/// <summary>
		/// Returns true only when a body was extracted into the candidate. A failed token or XHR
		/// request, or a missing body, marks the candidate noLyrics. A failure on the song page
		/// itself, or cancellation while waiting, leaves its level unchanged.
		/// </summary>
		public override async Task<bool> RequestLyrics(
				LyricsCandidate lyricsCandidate, bool logging, CancellationToken cancellationToken) {
			string responseContent = null;
			string xhrContent = null;
			bool success = false;
			string content = null;
			// Candidates without a match (noMatch, noLyrics) are not fetched.
			if(lyricsCandidate.lyricsMatchLevel < LyricsCandidate.LyricsMatchLevel.partialTitlePartialArtist) return false;
			HttpResponseMessage response;
			Match match;
			string prop = null;
			if(noSongPage == false) {
				Uri songUri = new Uri(lyricsCandidate.songUri, UriKind.RelativeOrAbsolute);
				// A relative song URI is resolved against searchUri and the absolute form is
				// stored on the candidate; if resolving fails, the stored absoluteSongUri is not
				// changed.
				if(songUri.IsAbsoluteUri) {
					lyricsCandidate.absoluteSongUri = songUri.AbsoluteUri;
				} else {
					//ホストのみ
					Uri fullSongUri;
					if(Uri.TryCreate(new Uri(searchUri), songUri, out fullSongUri)) {
						lyricsCandidate.absoluteSongUri = fullSongUri.AbsoluteUri;
						songUri = fullSongUri;
					}
				}
				if(logging) SylaFen.writeLog(SylaFen.LogType.investigation, "RequestUri=" + songUri);
				try {
					await semaphore.WaitAsync(cancellationToken);
				} catch(OperationCanceledException) {
					return false;
				}
				try {
					await DelayWhileInterval(cancellationToken);
				} finally {
					semaphore.Release();
				}
				response = await httpClient.GetAsync(songUri, cancellationToken);
				bool responseCodeLogged = false;
				if(logging) {
					SylaFen.writeLog(SylaFen.LogType.investigation, "ResponseCode=" + response.ReasonPhrase);
					responseCodeLogged = true;
				}
				if(response.StatusCode != HttpStatusCode.OK) {
					if(!responseCodeLogged) SylaFen.writeLog(SylaFen.LogType.warning, name + "でOK以外を受信しました\r\nTitle:" + lyricsCandidate.searchedTitle + "  Artist:" + lyricsCandidate.searchedArtist + "  ResponseCode=" + response.ReasonPhrase);
					return false;
				}
				responseContent = await response.Content.ReadAsStringAsync();
			} else {
				// No page is fetched on this path, so responseContent stays null; the address is
				// the songPageUri template with %SongId%, in any letter case, replaced by the
				// candidate's songId.
				lyricsCandidate.absoluteSongUri = Regex.Replace(songPageUri, "%SongId%", lyricsCandidate.songId, RegexOptions.IgnoreCase);
			}
			if(tokenUri.Length > 0) {
				Match matchTokenUri = MatchRegexAndWriteLog(responseContent, tokenUri, "TokenUri", logging);
				if(matchTokenUri.Success) {
					Uri reqUri = new Uri(matchTokenUri.Groups[1].Value, UriKind.RelativeOrAbsolute);
					if(!reqUri.IsAbsoluteUri) {
						Uri uri;
						if(Uri.TryCreate(new Uri(searchUri), reqUri, out uri)) reqUri = uri;
					}
					if(logging) SylaFen.writeLog(SylaFen.LogType.investigation, "RequestUri=" + reqUri);
					// The token request and the XHR post go out without the semaphore and interval
					// delay used for page requests; the token body is read before its status is
					// checked.
					response = await httpClient.GetAsync(reqUri, cancellationToken);
					string tokenContent = await response.Content.ReadAsStringAsync();
					bool responseCodeLogged = false;
					if(logging) {
						SylaFen.writeLog(SylaFen.LogType.investigation, "ResponseCode=" + response.ReasonPhrase);
						responseCodeLogged = true;
					}
					if(response.StatusCode != HttpStatusCode.OK) {
						if(!responseCodeLogged) SylaFen.writeLog(SylaFen.LogType.warning, name + "でOK以外を受信しました\r\nTitle:" + lyricsCandidate.searchedTitle + "  Artist:" + lyricsCandidate.searchedArtist + "  ResponseCode=" + response.ReasonPhrase);
						lyricsCandidate.lyricsMatchLevel = LyricsCandidate.LyricsMatchLevel.noLyrics;
						return false;
					}
					// When Token does not match the token response, the candidate's token is left
					// as it was.
					matchTokenUri = MatchRegexAndWriteLog(tokenContent, token, "Token", logging);
					if(matchTokenUri.Success) {
						lyricsCandidate.token = matchTokenUri.Groups[1].Value;
					}
				}
			}
			if(xhrUri.Length > 0) {
				// xhrParameter has the candidate's placeholders replaced and is sent as a UTF-8
				// form-urlencoded POST; ReplacePlaceholder is also handed to PostAsync.
				content = lyricsCandidate.ReplacePlaceholder(xhrParameter);
				StringContent httpContent = new StringContent(content, Encoding.UTF8, "application/x-www-form-urlencoded");
				if(logging) {
					SylaFen.writeLog(SylaFen.LogType.investigation, "RequestUri=" + xhrUri);
					SylaFen.writeLog(SylaFen.LogType.investigation, "XhrContent=" + content);
				}
				response = await PostAsync(xhrUri, httpContent, lyricsCandidate.ReplacePlaceholder, cancellationToken);
				bool responseCodeLogged = false;
				if(logging) {
					SylaFen.writeLog(SylaFen.LogType.investigation, "ResponseCode=" + response.ReasonPhrase);
					responseCodeLogged = true;
				}
				if(response.StatusCode != HttpStatusCode.OK) {
					if(!responseCodeLogged) SylaFen.writeLog(SylaFen.LogType.warning, name + "でOK以外を受信しました\r\nTitle:" + lyricsCandidate.searchedTitle + "  Artist:" + lyricsCandidate.searchedArtist + "  ResponseCode=" + response.ReasonPhrase);
					lyricsCandidate.lyricsMatchLevel = LyricsCandidate.LyricsMatchLevel.noLyrics;
					return false;
				}
				xhrContent = await response.Content.ReadAsStringAsync();
			}
			// A page pattern wins over its Xhr counterpart when both are set; a missing lyricist
			// or composer is not an error and leaves the field unchanged.
			if(lyricist.Length > 0) {
				prop = lyricist;
				content = responseContent;
			} else if(xhrLyricist.Length > 0) {
				prop = xhrLyricist;
				content = xhrContent;
			}
			if(lyricist.Length > 0 || xhrLyricist.Length > 0) {
				match = MatchRegexAndWriteLog(content, prop, lyricist.Length > 0 ? "Lyricist" : "XhrLyricist", logging, RegexOptions.Singleline);
				if(match.Success) {
					lyricsCandidate.lyricist = Regex.Unescape(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
				}
			}
			if(composer.Length > 0) {
				prop = composer;
				content = responseContent;
			} else if(xhrComposer.Length > 0) {
				prop = xhrComposer;
				content = xhrContent;
			}
			if(composer.Length > 0 || xhrComposer.Length > 0) {
				match = MatchRegexAndWriteLog(content, prop, composer.Length > 0 ? "Composer" : "XhrComposer", logging, RegexOptions.Singleline);
				if(match.Success) {
					lyricsCandidate.composer = Regex.Unescape(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
				}
			}
			// Validate requires Body or XhrBody, so prop is set here in a valid configuration;
			// Body wins when both exist.
			if(body.Length > 0) {
				prop = body;
				content = responseContent;
			} else if(xhrBody.Length > 0) {
				prop = xhrBody;
				content = xhrContent;
			}
			string bodyOutput = "";
			bool matchedBody = false;
			// With multiBody every match contributes. In base64 mode each group 1 is unescaped,
			// decoded as UTF-8 and followed by CRLF; otherwise the raw group texts are joined with
			// nothing between them.
			if(multiBody) {
				MatchCollection bodyMatch = Regex.Matches(content, prop, RegexOptions.Singleline);
				if(bodyMatch.Count > 0) {
					matchedBody = true;
					if(base64) {
						foreach(Match mtc in bodyMatch) {
							bodyOutput += Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Unescape(mtc.Groups[1].Value)));
							bodyOutput += "\r\n";
						}
					} else {
						foreach(Match mtc in bodyMatch) {
							bodyOutput += mtc.Groups[1].Value;
						}
					}
				} else if(logging) SylaFen.writeLog(SylaFen.LogType.investigation, (body.Length > 0 ? "Body" : "XhrBody") + " 正規表現失敗");
			} else {
				match = MatchRegexAndWriteLog(content, prop, body.Length > 0 ? "Body" : "XhrBody", logging, RegexOptions.Singleline);
				// The assignment records whether the single match succeeded; unlike the multiBody
				// path, this text is HTML-decoded and unescaped.
				if(matchedBody = match.Success) {
					bodyOutput = Regex.Unescape(HttpUtility.HtmlDecode(match.Groups[1].Value));
				}
			}
			if(matchedBody) {
				if(ignoredElement.Length > 0) {
					bodyOutput = Regex.Replace(bodyOutput, ignoredElement, "", RegexOptions.Singleline);
				}
				// preBody keeps the text's own line breaks: LF becomes CRLF and the resulting CR
				// CR pairs collapse, so "a\r\nb" becomes "a\r\r\nb" and then "a\r\nb" again.
				if(preBody) {
					bodyOutput = bodyOutput.Replace("\n", "\r\n").Replace("\r\r", "\r");
				} else {
					// Otherwise raw line breaks are dropped, and only <br>, <br/>, <br /> and
					// </div> tags start new lines.
					bodyOutput = bodyOutput.Replace("\n", "").Replace("\r", "");
					bodyOutput = Regex.Replace(bodyOutput, "<br[ /]*?>|</ ?div>", "\r\n", RegexOptions.IgnoreCase);
				}
				// Any tag left after the line-break handling is removed before the body is trimmed
				// and stored.
				bodyOutput = Regex.Replace(bodyOutput, "<.+?>", "");
				lyricsCandidate.body = bodyOutput.Trim();
				success = true;
			} else {
				// A body pattern that never matched marks the candidate noLyrics.
				lyricsCandidate.lyricsMatchLevel = LyricsCandidate.LyricsMatchLevel.noLyrics;
			}
			return success;
		}

		/// <summary>
		/// Case-insensitive equality adds exactLevel and returns true. Otherwise it returns true
		/// without changing level when the shorter string occurs inside the longer one. Example:
		/// "band" against "The Band" is a partial match, and "the band" is an exact one. An empty
		/// string occurs in every string, so an empty term always matches.
		/// </summary>
		internal static bool Match(string s1, string s2, LyricsCandidate.LyricsMatchLevel exactLevel, ref LyricsCandidate.LyricsMatchLevel level) {
			if(string.Compare(s1, s2, true) == 0) {
				level |= exactLevel;
				return true;
			}
			if(s1.Length < s2.Length) {
				string swap = s1;
				s1 = s2;
				s2 = swap;
			}
			if(s1.IndexOf(s2, StringComparison.OrdinalIgnoreCase) != -1) {
				return true;
			}
			return false;
		}
	}
}
