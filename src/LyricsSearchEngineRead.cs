/*
 * Builds a lyrics search engine from a UTF-8 text file: the first line must be "Type=1", and each
 * later "Key=value" line fills one of the public settings fields. ReadFromFile picks the concrete
 * class and records the name and path. ReadLines passes every later line to the virtual ReadLine,
 * and Reload runs Reset and then the same reading. Validate gathers problems into a message and
 * sets the valid flag. Each request waits in DelayWhileInterval, which uses lastRequest to space
 * calls by the preference interval, and CreateRequestUri, CreatePostContent and PostAsync then
 * build the GET or POST sent through the shared HttpClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace SylaFen
{
    public partial class LyricsSearchEngine
    {
        /// <summary>
        /// 文字列, ブールのフィールド
        /// </summary>
        public string comment = "";
        public string topPage = "";
        public string userAgent = "";
        public string charset = "";
        public HttpMethod httpMethod = HttpMethod.Get;
        public string postParameter = "";
        public int nBasedIndex = 1;
        /// <summary>
        /// Filled from "Header=" lines and sent only by PostAsync, never with GET requests.
        /// </summary>
        public Dictionary<string, string> headers = new Dictionary<string, string>();
        public bool preBody = false;
        public bool multiBody = false;
        public bool base64 = false;
        public bool noSongPage = false;
        public string songPageUri = "";
        public string xhrUri = "";
        public string xhrParameter = "";
        public string songIdFromUri = "";

        /// <summary>
        /// One client per engine, whose default headers carry the User-Agent from ApplyUserAgent;
        /// SetTimeOut can replace it with a fresh client.
        /// </summary>
        protected HttpClient httpClient = new HttpClient();

        /// <summary>
        /// ページにアクセスを繰り返すときの排他制御のための変数
        /// </summary>
        protected SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// 歌詞の検索が成功したかどうか
        /// </summary>
        protected bool valid = true;

        /// <summary>
        /// Stays true until the first SetTimeOut call, which tells that method whether an old
        /// client exists that must be replaced.
        /// </summary>
        protected bool firstTimeOutSetting = true;


        /// <summary>
        /// 歌詞検索エンジンファイルを読み込んで、歌詞検索エンジンのインスタンスを作る。
        /// 読み込めないときや有効なエンジンでないときはnullを返す。
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static LyricsSearchEngine ReadFromFile(string file)
        {
            // Any failure to read the file, such as a missing file or denied access, yields null
            // instead of an exception.
            string[] lines;

            try
            {
                lines = File.ReadAllLines(file, Encoding.UTF8);
            }
            catch
            {
                return null;
            }

            //検索エンジンタイプが書かれた１行目を分けて、どのクラスのインスタンスを作るか判断する。
            LyricsSearchEngine lyricsSearchEngine;
            // "Type=1" gives a RegexLyricsSearchEngine. "type=1" also passes because the prefix
            // test ignores case, while "Type=2", "Type=x" or a missing first line give null.
            if (lines.Length > 0 && lines[0].StartsWith("Type=", StringComparison.OrdinalIgnoreCase))
            {
                if (!int.TryParse(lines[0].Substring(5), out var type))
                    return null; //Type=の次がint型にできなければ、有効なエンジンではない。

                if (type == 1)
                    lyricsSearchEngine = new RegexLyricsSearchEngine();
                else
                    return null;

                lyricsSearchEngine.type = type;
                // The engine name comes from the file name, so "Foo.txt" becomes "Foo".
                lyricsSearchEngine.name = Path.GetFileNameWithoutExtension(file);
            }
            else
                return null; //それ以外のとき有効なエンジンではない。

            // The path is kept so that Reload can read the same file again later.
            lyricsSearchEngine.filePath = file;
            lyricsSearchEngine.ReadLines(lines);
            lyricsSearchEngine.ApplyUserAgent();

            return lyricsSearchEngine;
        }

        /// <summary>
        /// 2行目以降を1行ずつ読み込む。
        /// </summary>
        /// <param name="lines"></param>
        private void ReadLines(string[] lines)
        {
            for (var i = 1; i < lines.Count(); i++)
                ReadLine(lines[i]);
        }

        /// <summary>
        /// 1行を読み込んで、該当するフィールドにセットする。
        /// </summary>
        /// <param name="line"></param>
        public virtual bool ReadLine(string line)
        {
            //コメント行対応
            if (line.StartsWith(";"))
                return true;

            // Keys match case-insensitively as a prefix that includes "=", and the first match
            // wins. The value is everything after the first "=", untrimmed, so "TopPage=a=b"
            // stores "a=b".
            if (ReadStringField(line, "Comment", ref this.comment))
                return true;
            else if (ReadStringField(line, "TopPage", ref this.topPage))
                return true;
            else if (ReadStringField(line, "UserAgent", ref this.userAgent))
                return true;
            else if (ReadStringField(line, "Charset", ref this.charset))
                return true;
            else if (ReadStringField(line, "SearchUri", ref this.searchUri))
                return true;
            else if (ReadStringField(line, "PostParameter", ref this.postParameter))
                return true;
            else if (ReadStringField(line, "XhrUri", ref this.xhrUri))
                return true;
            else if (ReadStringField(line, "XhrParameter", ref this.xhrParameter))
                return true;
            else if (ReadStringField(line, "SongPageUri", ref this.songPageUri))
                return true;
            else if (ReadBoolField(line, "NoSongPage", ref this.noSongPage))
                return true;
            else if (ReadBoolField(line, "PreBody", ref this.preBody))
                return true;
            else if (ReadBoolField(line, "MultiBody", ref this.multiBody))
                return true;
            else if (ReadBoolField(line, "Base64", ref this.base64))
                return true;

            else if (line.StartsWith("HttpMethod=", StringComparison.OrdinalIgnoreCase))
            {
                // Only "POST", in any case, selects POST. Any other text, including an empty
                // value, falls back to GET.
                if (string.Compare(line.Substring(11), "POST", true) == 0)
                    this.httpMethod = HttpMethod.Post;
                else
                    this.httpMethod = HttpMethod.Get;
                return true;
            }
            else if (line.StartsWith("nBasedIndex=", StringComparison.OrdinalIgnoreCase))
            {
                // On a parse failure nBasedIndex keeps its previous value, and the line is reported
                // as not read.
                if (int.TryParse(line.Substring(12), out var index) == false)
                    return false;
                this.nBasedIndex = index;
                return true;
            }
            else if (line.StartsWith("Header=", StringComparison.OrdinalIgnoreCase))
            {
                // The split is on the exact text ": ". "Referer: x" gives two parts and is stored,
                // while "Referer:x" gives one part and a value that itself contains ": " gives
                // three, so both of those are rejected.
                var strings = line.Substring(7).Split(new string[] { ": " }, StringSplitOptions.None);
                if (strings.Count() == 2)
                {
                    // A repeated header name takes the value of its last line.
                    this.headers[strings[0]] = strings[1];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An empty userAgent leaves the client's current User-Agent in place. Otherwise every
        /// existing entry is replaced by this single value.
        /// </summary>
        public void ApplyUserAgent()
        {
            if (userAgent.Length > 0)
            {
                //既にある"User-Agent"を消す。たくさんある場合、全部の"User-Agent"を消す。
                httpClient.DefaultRequestHeaders.Remove("User-Agent");
                //"User-Agent"を追加。
                httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);
            }
        }

        /// <summary>
        /// 歌詞検索エンジンファイルを読み直す。
        /// </summary>
        /// <returns></returns>
        public bool Reload()
        {
            // Resetting first makes keys that are absent from the file return to their defaults
            // instead of keeping old values. If the file then cannot be read, the engine stays in
            // this reset state and the method returns false. The name, type and filePath are not
            // touched.
            Reset();

            string[] lines;
            try
            {
                lines = File.ReadAllLines(filePath, Encoding.UTF8);
            }
            catch
            {
                return false;
            }

            ReadLines(lines);
            ApplyUserAgent();

            return true;
        }

        /// <summary>
        /// searchUri goes back to null rather than "", and Validate reports either one as missing.
        /// Subclasses can override this method to reset their own fields.
        /// </summary>
        public virtual void Reset()
        {
            this.comment = "";
            this.searchUri = null;
            this.topPage = "";
            this.userAgent = "";
            this.charset = "";
            this.headers.Clear();
            this.httpMethod = HttpMethod.Get;
            this.postParameter = "";
            this.nBasedIndex = 1;
            this.preBody = false;
            this.multiBody = false;
            this.base64 = false;
            this.noSongPage = false;
            this.songPageUri = "";
            this.xhrUri = "";
            this.xhrParameter = "";
            this.songIdFromUri = "";
        }

        #region Validate
        /// <summary>
        /// 歌詞検索エンジンが使用可能かどうかを判断して、問題点をメッセージに追加する。
        /// </summary>
        /// <returns></returns>
        public virtual string Validate(string message)
        {
            // The flag is reset on every call, and any failing check below sets it to false.
            // Problems are appended with CRLF, so a caller can collect messages from several
            // checks in one string.
            valid = true;

            if (name == null || name.Length == 0)
            {
                message += "名前が正しくありません\r\n";
                valid = false;
            }

            if (searchUri == null || searchUri.Length == 0)
            {
                message += "SearchURIが正しくありません\r\n";
                valid = false;
            }
            if (httpMethod == HttpMethod.Post && postParameter.Length == 0)
            {
                message += "POSTを指定しているのにパラメーターがありません\r\n";
                valid = false;
            }
            // A GET search needs at least one of the placeholders, for example
            // "/search?q=%Title%". A null searchUri is skipped here because the earlier check has
            // already reported it.
            if (httpMethod == HttpMethod.Get && searchUri != null && searchUri.IndexOf("%Title%", StringComparison.OrdinalIgnoreCase) < 0
                && searchUri.IndexOf("%Artist%", StringComparison.OrdinalIgnoreCase) < 0)
            {
                message += "GETを指定しているのに、URI内に%Title%, %Artist%がありません\r\n";
                valid = false;
            }

            // The SongIdFromUri pattern is checked only when it is set, and valid is passed by
            // reference so the helper can clear it.
            if (songIdFromUri.Length > 0)
                message = SylaFen.CheckRegex(message, songIdFromUri, "SongIdFromUri", ref valid);

            return message;
        }
        #endregion

        /// <summary>
        /// たくさんのReadLine仲間
        /// </summary>
        /// <param name="line"></param>
        /// <param name="name"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        protected static bool ReadStringField(string line, string name, ref string field)
        {
            if (line.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
            {
                field = line.Substring(name.Length + 1);
                return true;
            }
            return false;
        }

        protected static bool ReadBoolField(string line, string name, ref bool field)
        {
            if (line.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
            {
                // Only "True", in any case, gives true. "1", "yes" or an empty value give false,
                // yet the line still counts as read.
                if (string.Compare(line.Substring(name.Length + 1), "True", true) == 0)
                    field = true;
                else
                    field = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 前回のリクエストからインターバルが経過するまで待つ
        /// </summary>
        /// <returns></returns>
        protected async Task DelayWhileInterval(CancellationToken cancellationToken)
        {
            // The int subtraction stays correct when TickCount wraps. For example, with an
            // interval of 1000 and 300 elapsed, the method waits 700. The timestamp is taken after
            // the wait, and a cancelled delay throws before lastRequest is updated.
            var elapsedMills = Environment.TickCount - lastRequest;
            if (elapsedMills < SylaFen.preferences.RequestInterval)
                await Task.Delay(SylaFen.preferences.RequestInterval - elapsedMills, cancellationToken);
            //アトミック整数代入命令、他のスレッドで読まれていても中途半端に置き換わったりしないらしい。
            Interlocked.Exchange(ref lastRequest, Environment.TickCount);

        }

        #region 応答速度計測
        /// <summary>
        /// タイムアウトを設定する。2回目以降はHttpClientを作り直す。
        /// </summary>
        public void SetTimeOut()
        {
            // HttpClient refuses a Timeout change once it has sent a request, so later calls
            // dispose the client and replace it. The new client does not have the User-Agent that
            // ApplyUserAgent set on the old one.
            if (firstTimeOutSetting == false)
            {
                httpClient.Dispose();
                httpClient = new HttpClient();
            }
            else
                firstTimeOutSetting = false;

            // The preference value is in seconds.
            httpClient.Timeout = TimeSpan.FromSeconds(SylaFen.preferences.timeOut);
        }

        /// <summary>
        /// 応答時間をミリ秒単位で計測する。
        /// </summary>
        /// <returns></returns>
        public async Task<bool> MeasureResponseSpeed(string password, CancellationToken cancellationToken)
        {
            string uriString = "";
            await DelayWhileInterval(cancellationToken);
            ability.responseSpeed = 0;
            // The clock starts after the interval wait, so the measured time covers only the
            // request. The password is sent as the title search term with an empty artist and page
            // 0.
            var tick = Environment.TickCount;
            uriString = CreateRequestUri(password, "", 0);
            HttpResponseMessage responseMessage;
            if (httpMethod == HttpMethod.Get)
                responseMessage = await httpClient.GetAsync(uriString, cancellationToken);
            else
            {
                var content = CreatePostContent(password, "", false);
                // The identity function sends the configured header values unchanged.
                responseMessage = await PostAsync(uriString, content, value => value, cancellationToken);
            }
            responseMessage.Dispose();

            // A status of 500 or above fails and leaves responseSpeed at 0, while 4xx responses
            // still count as a measurement. Timeouts and network errors propagate as exceptions.
            if ((int)responseMessage.StatusCode >= 500)
                return false;
            ability.responseSpeed = Environment.TickCount - tick;
            return true;
        }
        #endregion

        #region サブメソッド
        protected string CreateRequestUri(string searchTitle, string searchArtist, int currentPage)
        {
            // URL-encoding is done only when a charset is set; without one, the terms are inserted
            // as given. The page number fills %Page%, so "/s?q=%Title%&p=%Page%" with title "abc"
            // and page 2 becomes "/s?q=abc&p=2".
            if (charset.Length > 0)
            {
                searchTitle = HttpUtility.UrlEncode(searchTitle, Encoding.GetEncoding(charset));
                searchArtist = HttpUtility.UrlEncode(searchArtist, Encoding.GetEncoding(charset));
            }
            // Placeholders are replaced case-insensitively and in order; the substituted text is
            // inserted as it is, so a "$" in a title stays a "$".
            return Regex.Replace(
                Regex.Replace(Regex.Replace(searchUri, "%Title%", m => searchTitle, RegexOptions.IgnoreCase), "%Artist%",
                        m => searchArtist, RegexOptions.IgnoreCase), "%Page%", currentPage.ToString(), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// ポストのコンテンツを作る。文字コードは指定がなければUTF8にしておく。
        /// </summary>
        /// <returns></returns>
        protected StringContent CreatePostContent(string searchTitle, string searchArtist, bool logging)
        {
            // Unlike the URI path, the POST body always form-encodes its terms, using UTF-8 when
            // no charset is set.
            Encoding encode = null;
            if (charset.Length == 0)
                encode = Encoding.UTF8;
            else
                encode = Encoding.GetEncoding(charset);

            //ポスト用のコンテンツを作る。タイトルとアーティストはフォームの値としてエンコードする。
            string post = Regex.Replace(postParameter, "%Title%", m => HttpUtility.UrlEncode(searchTitle, encode), RegexOptions.IgnoreCase);
            post = Regex.Replace(post, "%Artist%", m => HttpUtility.UrlEncode(searchArtist, encode), RegexOptions.IgnoreCase);
            if (logging == true)
            {
                SylaFen.writeLog(SylaFen.LogType.investigation, "PostContent=" + post);
            }

            // The same encoding is used both for the body bytes and for the charset in the form
            // content type.
            return new StringContent(post, encode, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// 設定されたヘッダーを入れてポストする。
        /// </summary>
        protected Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, Func<string, string> headerValue, CancellationToken cancellationToken)
        {
            // The headerValue delegate lets the caller transform each configured value before it
            // is sent. The task is returned unawaited, so the caller awaits it and disposes the
            // response.
            var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = content };
            foreach (var header in headers)
            {
                // The configured headers are sent only with POST requests. A request header such
                // as Referer goes on the request, a content header on the content.
                if (!request.Headers.TryAddWithoutValidation(header.Key, headerValue(header.Value)))
                    content.Headers.Add(header.Key, headerValue(header.Value));
            }
            return httpClient.SendAsync(request, cancellationToken);
        }
        #endregion
    }
}
