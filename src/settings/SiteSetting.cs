/*
 * Holds the parameters of one download: page URI, save folder, encoding name, title tag, a size
 * range in 1000-byte units, tag and attribute pairs, and four lists of start and end strings for
 * picking and skipping. String setters turn null into "", while the four list setters keep null to
 * mean that nothing is given. copyFrom copies the arrays so the copy can be changed apart from its
 * source.
 */
using System;

namespace BSFdown.settings {
	/// <summary>
	/// サイト設定（１回のダウンロードのパラメータ）
	/// </summary>
	public class SiteSetting {

		/// <summary>
		/// エンコーディング未指定：ページの meta タグから判定する
		/// </summary>
		public const String ENCNAME_UNDEF = "(自動判定)";
		public const String ENCNAME_UTF_8 = "UTF-8";

		/// <summary>
		/// Choices offered for the encoding; the first is the automatic entry.
		/// </summary>
		private static readonly String[] encnameList = {
			ENCNAME_UNDEF, ENCNAME_UTF_8, "Shift_JIS", "EUC-JP", "ISO-2022-JP"
		};

		private String uri;
		private String dir;
		private String encoding;
		private String titleTag;
		private long minSize;				// 1000バイト単位
		private long maxSize;				// 1000バイト単位
		private String[,] tagAttr;			// [行, タグ/属性]
		private String[] saveStrStart;
		private String[] saveStrEnd;
		private String[] ignoreStrStart;
		private String[] ignoreStrEnd;



		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SiteSetting() {
			uri = "";
			dir = "";
			encoding = "";
			titleTag = "";
			// 既定ではすべてのサイズを通す
			minSize = 0;
			// The largest value that can be multiplied by 1000 within a long: 9223372036854775 ×
			// 1000 = 9223372036854775000, below long.MaxValue.
			maxSize = long.MaxValue / 1000L;
			// Zero rows but two columns, so GetLength(0) is 0 and callers need no null check.
			tagAttr = new String[0, 2];
		}

		/// <summary>
		/// エンコーディングの選択肢を返す
		/// </summary>
		/// <returns></returns>
		public static String[] getEncnameList() {
			// A clone, so a caller cannot change the shared static array.
			return (String[])encnameList.Clone();
		}

		/// <summary>
		/// 指定された設定の値をすべて複写する
		/// </summary>
		/// <param name="setting"></param>
		internal void copyFrom( SiteSetting setting ) {
			uri = setting.uri;
			dir = setting.dir;
			encoding = setting.encoding;
			titleTag = setting.titleTag;
			minSize = setting.minSize;
			maxSize = setting.maxSize;
			// Arrays are cloned while the strings inside are shared, which is enough because
			// strings cannot be changed; the source's tagAttr is not null, since the constructor
			// and setTagAttr both keep it set.
			tagAttr = (String[,])setting.tagAttr.Clone();
			saveStrStart = clone( setting.saveStrStart );
			saveStrEnd = clone( setting.saveStrEnd );
			ignoreStrStart = clone( setting.ignoreStrStart );
			ignoreStrEnd = clone( setting.ignoreStrEnd );
		}

		private static String[] clone( String[] array ) {
			return (array == null) ? null : (String[])array.Clone();
		}


//======================================
//

		public void setURI( String uri ) {
			this.uri = (uri == null) ? "" : uri;
		}
		public String getURI() {
			return uri;
		}

		public void setDir( String dir ) {
			this.dir = (dir == null) ? "" : dir;
		}
		public String getDir() {
			return dir;
		}

		public void setEncoding( String encoding ) {
			this.encoding = (encoding == null) ? "" : encoding;
		}
		public String getEncoding() {
			return encoding;
		}

		public void setTitleTag( String titleTag ) {
			this.titleTag = (titleTag == null) ? "" : titleTag;
		}
		public String getTitleTag() {
			return titleTag;
		}

		public void setMinSize( long minSize ) {
			this.minSize = minSize;
		}
		public long getMinSize() {
			return minSize;
		}

		public void setMaxSize( long maxSize ) {
			// ContentWriter が 1000 倍するので、あふれない値に抑える
			this.maxSize = Math.Min( maxSize, long.MaxValue / 1000L );
		}
		public long getMaxSize() {
			return maxSize;
		}

		public void setTagAttr( String[,] tagAttr ) {
			// Stores the caller's array itself, and getTagAttr hands that same array back, so
			// edits through either reference show in this setting.
			this.tagAttr = (tagAttr == null) ? new String[0, 2] : tagAttr;
		}
		public String[,] getTagAttr() {
			return tagAttr;
		}

		/// <summary>
		/// 取得文字列（開始）：null は指定なし
		/// </summary>
		public void setSaveStrStart( String[] saveStrStart ) {
			this.saveStrStart = saveStrStart;
		}
		public String[] getSaveStrStart() {
			return saveStrStart;
		}

		public void setSaveStrEnd( String[] saveStrEnd ) {
			this.saveStrEnd = saveStrEnd;
		}
		public String[] getSaveStrEnd() {
			return saveStrEnd;
		}

		public void setIgnoreStrStart( String[] ignoreStrStart ) {
			this.ignoreStrStart = ignoreStrStart;
		}
		public String[] getIgnoreStrStart() {
			return ignoreStrStart;
		}

		public void setIgnoreStrEnd( String[] ignoreStrEnd ) {
			this.ignoreStrEnd = ignoreStrEnd;
		}
		public String[] getIgnoreStrEnd() {
			return ignoreStrEnd;
		}
	}
}
