using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace SylaFen
{
    /// <summary>
    /// 歌詞検索エンジンクラス
    /// </summary>
    public abstract partial class LyricsSearchEngine
    {
        public string filePath;
        public int type;
        public string name;
        public string searchUri;
        protected int lastRequest;
        public LyricsSearchEngineAbility ability;

        /// <summary>
        /// Instances are created only through ReadFromFile, which picks the concrete subclass from
        /// the Type= line of the engine file.
        /// </summary>
        protected LyricsSearchEngine()
        {
        }

        /// <summary>
        /// 検索してLyricsCandidateインスタンスを作る
        /// </summary>
        /// <param name="title"></param>
        /// <param name="artist"></param>
        /// <param name="lyricsTarget"></param>
        /// <param name="autoRequest"></param>
        /// <param name="logging"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="index"></param>
        /// <param name="notifyCandidateFound"></param>
        /// <param name="checkingViability"></param>
        /// <returns></returns>
        public abstract Task<int> SearchCandidate(string title, string artist, LyricsTarget lyricsTarget, bool autoRequest, bool logging,
            CancellationToken cancellationToken, int index, Action<int, int, bool> notifyCandidateFound,
            bool checkingViability = false);

        /// <summary>
        /// 曲検索ページ、JavaScript、Ajax通信で歌詞検索とダウンロードをして、データが得られたらLyricsCandidateにセット
        /// </summary>
        /// <param name="lyricsCandidate"></param>
        /// <param name="logging"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public abstract Task<bool> RequestLyrics(LyricsCandidate lyricsCandidate, bool logging, CancellationToken cancellationToken);

        /// <summary>
        /// 歌詞検索エンジンが使用可能かどうか
        /// </summary>
        public bool Valid
        {
            get
            {
                // The value reflects the most recent Validate call; it starts as true, so an
                // engine that has never been validated reports itself usable.
                return valid;
            }
        }
    }
}
