/*
 * Holds the application's settings as one process-wide instance: the User-Agent, what to do when a
 * directory exists, how saved files are named, a cap on results, two log switches and a list of
 * SiteTemplate. The first call to get() applies defaults and then reads them over from an XML file
 * next to the executable, matching each child of the root by element name. save() builds a new
 * document from the in-memory values and writes it to the same file. Templates are found by
 * trimmed name, by index or by URL prefix, and after loading the first template becomes the
 * default if none is marked.
 */
using System;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using BSFdown.settings;

using System.Windows.Forms;

namespace BSFdown.settings {
	/// <summary>
	/// 設定保存用 (singleton)
	/// </summary>
	public class Settings {

		/// <summary>
		/// Element and value names for the XML file. The indentation mirrors the nesting: group
		/// elements under the root, item elements inside groups, and values as element text.
		/// </summary>
		private const String grouptag_HttpHeader = "HttpHeader";
			private const String tag_Http_UserAgent = "UserAgent";

		private const String grouptag_Lump = "Lump";
			private const String tag_Lump_IfDirExists = "IfDirExists";
				private const String value_Lump_IfDirExists_ShowDialog = "ShowDialog";
				private const String value_Lump_IfDirExists_OverWrite = "OverWrite";
				private const String value_Lump_IfDirExists_Skip = "Skip";

		private const String grouptag_Save = "SaveFile";
			private const String tag_Save_Filename = "Filename";
				private const String value_Title = "Title";
				private const String value_URL = "URL";
				private const String value_None = "None";
		
		private const String grouptag_Result = "Result";
			private const String tag_Result_MaxCount = "MaxCount";
			private const int RESULT_MAXCOUNT_DEFAULT = 50;
			/// <summary>
			/// Caps resultMaxCount both when it is loaded and when it is set.
			/// </summary>
			public const int RESULT_MAXCOUNT_LIMIT = 1000;

		private const String grouptag_Log = "Log";
			private const String tag_Log_App = "Application";
			private const String tag_Log_Page = "Page";

		private const String grouptag_Template = "Template";


		/// <summary>
		/// singleton
		/// </summary>
		private static Settings instance = null;

		/// <summary>
		/// In-memory values are read and written through the accessors below and reach the file
		/// only through save().
		/// </summary>
		private String userAgent;
		private IfDirExists lumpIfDirExists;
		private SAVEFILE saveFile;
		private Boolean applicationLog;
		private Boolean pageLog;
		private int resultMaxCount;
		private List<SiteTemplate> templates;



	//--------------------
	// singleton
	/// <summary>
	/// 設定保存クラス
	/// </summary>
	/// <returns></returns>
		public static Settings get() {
			// The instance is created on the first call, which is also when the XML file is read;
			// every later call returns the same object.
			if (instance == null) {
				instance = new Settings();
			}

			return instance;
		}



		/// <summary>
		/// コンストラクタ
		/// </summary>
		private Settings() {
			// Defaults are set before loading, so any group, element or value missing from the
			// file keeps them: an empty User-Agent, Title naming, Skip, both logs on and 50
			// results.
			userAgent = "";
			saveFile = SAVEFILE.TITLE;
			lumpIfDirExists = IfDirExists.Skip;
			applicationLog = true;
			pageLog = true;
			resultMaxCount = RESULT_MAXCOUNT_DEFAULT;
			templates = new List<SiteTemplate>();

			XmlDocument xmlDoc = load();
			// Log's switches are pushed only when a file was read. Otherwise Log keeps whatever
			// state it already had.
			if( xmlDoc != null ) {
				set(xmlDoc);
				Log.setApplicationLogEnabled(applicationLog);
				Log.setPageLogEnabled(pageLog);
			}
		}



		/// <summary>
		/// 設定ファイル読み込み
		/// </summary>
		/// <returns></returns>
		private XmlDocument load() {
			// Returns null when the file is absent, or when it is not well-formed XML, in which
			// case the error is logged. Only XmlException is caught, so other read failures
			// propagate out of the constructor.
			var filename = getXmlFilepath();
			if( !File.Exists( filename ) ) {
				return null;
			}

			try {
				XmlDocument doc = new XmlDocument();
				doc.Load( filename );
				return doc;
			} catch( XmlException ex ) {
				Log.writeErrorLog(this.GetType().Name + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name);
				Log.writeErrorLog( "XML 内に読み込みエラーまたは解析エラーがあります。この場合、ドキュメントは空のままです。" );
				Log.writeErrorLog( ex.StackTrace );

				return null;
			}
		}


		/// <summary>
		/// xmlファイルパスを返す
		/// </summary>
		/// <returns></returns>
		private String getXmlFilepath() {
			String xmlFilepath = Application.ExecutablePath;
			// Swaps a trailing ".exe" in any case for ".xml": "C:\tools\app.EXE" becomes
			// "C:\tools\app.xml".
			xmlFilepath = Regex.Replace( xmlFilepath, @"^(.+)\.[eE][xX][eE]$", "$1.xml" );
			return xmlFilepath;
		}


		/// <summary>
		/// 設定を取り込み保存
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void set( XmlDocument xmlDoc ) {
			// The root element's name is not checked. Group names are trimmed and compared
			// case-sensitively, and unknown groups are skipped. Repeated groups are read again in
			// document order, so later values win and template groups append.
			XmlElement xmlRoot = xmlDoc.DocumentElement;

			foreach( XmlElement group in xmlRoot) {
				String grouptag = group.Name.Trim();
				if( grouptag == grouptag_HttpHeader ) {
					setHttpHeader( group );
				} else if( grouptag == grouptag_Lump ) {
					setLump( group );
				} else if( grouptag == grouptag_Save ) {
					setSaveFile( group );
				} else if( grouptag == grouptag_Result ) {
					setResultSetting( group );
				} else if( grouptag == grouptag_Log ) {
					setLogSetting( group );
				} else if( grouptag == grouptag_Template ) {
					setTemplateSetting( group );
				}
			}

			// With loaded templates none of which is marked default, the first one becomes
			// default. With no templates, setDefault(0) marks nothing.
			if( getDefaultCount() == 0 ) {
				setDefault(0);
			}
		}

		private void setHttpHeader( XmlElement header ) {
			foreach( XmlElement grouptag in header ) {
				String tag = grouptag.Name.Trim();
				if( tag == tag_Http_UserAgent ) {
					userAgent = grouptag.InnerText.Trim();
				}
			}
		}


		private void setLump( XmlElement lump ) {
			foreach( XmlElement grouptag in lump ) {
				if( grouptag.Name.Trim() == tag_Lump_IfDirExists ) {
					String value = grouptag.InnerText.Trim();
					// Matching is exact and case-sensitive, and an unrecognized value keeps the
					// earlier setting.
					if( value == value_Lump_IfDirExists_ShowDialog ) {
						lumpIfDirExists = Settings.IfDirExists.ShowDialog;
					} else if( value == value_Lump_IfDirExists_OverWrite ) {
						lumpIfDirExists = Settings.IfDirExists.OverWrite;
					} else if( value == value_Lump_IfDirExists_Skip ) {
						lumpIfDirExists = Settings.IfDirExists.Skip;
					}
				}
			}
		}

		private void setSaveFile( XmlElement save ) {
			foreach( XmlElement grouptag in save ) {
				if( grouptag.Name.Trim() == tag_Save_Filename ) {
					String value = grouptag.InnerText.Trim();
					if( value == value_Title) {
						saveFile = Settings.SAVEFILE.TITLE;
					} else if( value == value_URL ) {
						saveFile = Settings.SAVEFILE.URL;
					} else if( value == value_None) {
						saveFile = Settings.SAVEFILE.NONE;
					}
				}
			}
		}

		/// <summary>
		/// A non-numeric or overflowing value is ignored and the previous count stays. Values above
		/// 1000 are clamped to 1000, and no lower bound is applied.
		/// </summary>
		private void setResultSetting( XmlElement results ) {
			foreach( XmlElement grouptag in results ) {
				if( grouptag.Name.Trim() == tag_Result_MaxCount ) {
					String value = grouptag.InnerText.Trim();
					try {
						resultMaxCount = int.Parse( value );
						if( RESULT_MAXCOUNT_LIMIT < resultMaxCount ) {
							resultMaxCount = RESULT_MAXCOUNT_LIMIT;
						}
					} catch( Exception ) { }
				}
			}
		}

		private void setLogSetting( XmlElement logs ) {
			foreach( XmlElement grouptag in logs ) {
				String tag = grouptag.Name.Trim();
				if( tag == tag_Log_App || tag == tag_Log_Page ) {
					Boolean value = getBoolValue(grouptag);
					if( tag == tag_Log_App ) {
						applicationLog = value;
					} else if( tag == tag_Log_Page ) {
						pageLog = value;
					}
				}
			}
		}

		private void setTemplateSetting( XmlElement templateXml ) {
			foreach( XmlElement templateElement in templateXml ) {
				// Each child element becomes one template through SiteTemplate's XML constructor
				// and is appended in document order. Names are not merged here, unlike
				// set(SiteTemplate).
				SiteTemplate template = new SiteTemplate(templateElement);
				templates.Add(template);
			}
		}

		/// <summary>
		/// Boolean.Parse accepts "True" or "false" in any case. Anything else, including empty
		/// text, reads as false, not as the default true.
		/// </summary>
		private Boolean getBoolValue( XmlElement ele ) {
			Boolean value;
			String str = ele.InnerText.Trim();
			try {
				value = Boolean.Parse(str);
			} catch( Exception ) {
				value = false;
			}

			return value;
		}




//======================================
//Save
		/// <summary>
		/// 設定を保存
		/// </summary>
		/// <returns></returns>
		public Boolean save() {
			// Builds a new document, writes the general groups and then the Template group, and
			// overwrites the settings file. Log's switches change only after the save succeeds. A
			// failed declaration returns false, and only XmlException is caught.
			try {
				// XmlDocument
				XmlDocument xmlDoc = createXmlDocument();
				if( xmlDoc == null ) {
					return false;
				}

				// item setting
				setGeneral( xmlDoc );
				setTemplateToXml( xmlDoc );


				// save file
				String fileName = getXmlFilepath();
				xmlDoc.Save( fileName );
				
				// Changes made through setApplicationLogEnabled and setPageLogEnabled reach Log
				// only here or at startup.
				Log.setApplicationLogEnabled( applicationLog );
				Log.setPageLogEnabled( pageLog );
				

				return true;
			} catch( XmlException ex ) {
				Log.writeErrorLog(GetType().Name + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name);
				Log.writeErrorLog( "  XML 内に読み込みエラーまたは解析エラーがあります。この場合、ドキュメントは空のままです。" );
				Log.writeErrorLog( ex.StackTrace );

				return false;
			}
		}

		/// <summary>
		/// Xmlドキュメント作成
		/// </summary>
		/// <returns></returns>
		private XmlDocument createXmlDocument() {
			XmlDocument xmlDoc = new XmlDocument();

			// XML宣言の作成
			XmlDeclaration xmlDec;
			try {
				// <?xml version="1.0" encoding="UTF-8" standalone="yes"?>
				xmlDec = xmlDoc.CreateXmlDeclaration( "1.0", "UTF-8", "yes" );
			} catch( ArgumentException ex ) {
				Log.writeErrorLog(GetType().Name + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name);
				Log.writeErrorLog( "  version または standalone の値が不正です。 " );
				Log.writeErrorLog( ex.StackTrace );

				return null;
			}
			xmlDoc.AppendChild( xmlDec );


			// root Element
			if( xmlDoc.DocumentElement == null ) {
				setRootToXmldoc( xmlDoc );
			}

			return xmlDoc;
		}

		/// <summary>
		/// Rootタグの書き込み
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void setRootToXmldoc( XmlDocument xmlDoc ) {
			// Loading ignores the root's name, so this name only labels the file.
			XmlElement rootElement = xmlDoc.CreateElement( Application.ProductName.Trim() );
			xmlDoc.AppendChild( rootElement );
		}

		/// <summary>
		/// 基本タグの書き込み
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void setGeneral(XmlDocument xmlDoc) {
			// Groups are written as HttpHeader, Lump, SaveFile, Log, Result; loading matches by
			// name, so order does not matter to it.
			setHttpHeader(xmlDoc);
				setLump(xmlDoc);
				setSaveFile(xmlDoc);
			setLogToXml(xmlDoc);
			setResultToXml(xmlDoc);
		}
		

		/// <summary>
		/// This overload writes; the XmlElement overload of the same name reads. Each writer
		/// appends its group under the root made in createXmlDocument, so that root must exist
		/// first.
		/// </summary>
		private void setHttpHeader( XmlDocument xmlDoc ) {
			XmlElement header = xmlDoc.CreateElement( grouptag_HttpHeader );
				XmlElement userAgent = xmlDoc.CreateElement( tag_Http_UserAgent );
				userAgent.InnerText = this.userAgent;
				header.AppendChild( userAgent );

			XmlElement rootElement = xmlDoc.DocumentElement;
			rootElement.AppendChild( header );
		}


		private void setLump( XmlDocument xmlDoc ) {
			XmlElement lump = xmlDoc.CreateElement( grouptag_Lump );
				XmlElement lumpIfDirExists_element = xmlDoc.CreateElement( tag_Lump_IfDirExists );

				// All three enum values are covered. Any other value would leave the text empty,
				// which loading ignores.
				switch( lumpIfDirExists ) {
				case IfDirExists.ShowDialog:
					lumpIfDirExists_element.InnerText = value_Lump_IfDirExists_ShowDialog;
					break;
				case IfDirExists.OverWrite:
					lumpIfDirExists_element.InnerText = value_Lump_IfDirExists_OverWrite;
					break;
				case IfDirExists.Skip:
					lumpIfDirExists_element.InnerText = value_Lump_IfDirExists_Skip;
					break;
				}
				lump.AppendChild( lumpIfDirExists_element );

			XmlElement rootElement = xmlDoc.DocumentElement;
			rootElement.AppendChild( lump );
		}

		/// <summary>
		/// ファイル保存時のファイル名のタグを書き込み
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void setSaveFile( XmlDocument xmlDoc ) {
			XmlElement save = xmlDoc.CreateElement( grouptag_Save );
				XmlElement saveFilename = xmlDoc.CreateElement( tag_Save_Filename );
				// A value outside the enum is written as None and read back as NONE.
				switch( saveFile ) {
				case SAVEFILE.TITLE:
					saveFilename.InnerText = value_Title;
					break;
				case SAVEFILE.URL:
					saveFilename.InnerText = value_URL;
					break;
				case SAVEFILE.NONE:
				default:
					saveFilename.InnerText = value_None;
					break;
				}
				save.AppendChild( saveFilename );

			XmlElement rootElement = xmlDoc.DocumentElement;
			rootElement.AppendChild( save );
		}

		private void setResultToXml( XmlDocument xmlDoc ) {
			XmlElement results = xmlDoc.CreateElement( grouptag_Result );
				XmlElement max = xmlDoc.CreateElement( tag_Result_MaxCount );
				max.InnerText = resultMaxCount.ToString();
				results.AppendChild( max );

			XmlElement rootElement = xmlDoc.DocumentElement;
			rootElement.AppendChild( results );

		}

		private void setLogToXml( XmlDocument xmlDoc ) {
			XmlElement elementLog = xmlDoc.CreateElement(grouptag_Log);
				XmlElement appLog = xmlDoc.CreateElement( tag_Log_App );
				// Writes "True" or "False", which getBoolValue reads back.
				appLog.InnerText = applicationLog ? Boolean.TrueString : Boolean.FalseString;
				elementLog.AppendChild( appLog );

				XmlElement pageLogXml = xmlDoc.CreateElement( tag_Log_Page );
				pageLogXml.InnerText = pageLog ? Boolean.TrueString : Boolean.FalseString;
				elementLog.AppendChild( pageLogXml );

			XmlElement rootElement = xmlDoc.DocumentElement;
			rootElement.AppendChild( elementLog );

		}

		/// <summary>
		/// エレメントの書き込み
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void setTemplateToXml( XmlDocument xmlDoc ) {
			// Templates are written in current list order, so an order set by sort() persists into
			// the file and the next load.
			XmlElement elementTemplate = xmlDoc.CreateElement( grouptag_Template );
			xmlDoc.DocumentElement.AppendChild( elementTemplate );
			
			setToXmldoc(xmlDoc, elementTemplate);
		}

		/// <summary>
		/// 書き込み
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="elementTemplate"></param>
		private void setToXmldoc(XmlDocument xmlDoc, XmlElement elementTemplate) {
			foreach( SiteTemplate template in templates) {
				XmlNode node = template.createElement(xmlDoc);
				elementTemplate.AppendChild(node);
			}
		}

//======================================
//

		/// <summary>
		/// テンプレート作成：
		/// 指定された名称に基づいた、テンプレートを作成して返す
		/// ただし、保存はしないので、別途、addを行ってテンプレートリストに追加が必要
		/// </summary>
		/// <param name="name">テンプレート名</param>
		/// <returns>作成したテンプレート</returns>
		public SiteTemplate create(String name) {
			// The name is trimmed but not checked against existing names, and the template is not
			// added to the list.
			SiteTemplate template = new SiteTemplate();
			template.setName( name.Trim() );
			return template;
		}

		/// <summary>
		/// 現在保持しているテンプレートの数を返す
		/// </summary>
		/// <returns></returns>
		public int count() {
			return templates.Count;
		}

		/// <summary>
		/// テンプレートを設定する。
		/// 格納場所はテンプレート名で判定される。
		/// 新規登録は、名前の重複ができないようになっているため、
		/// 
		/// もし、名前を変更して登録していしたい場合、
		/// name="" で、新規作成したインスタンスから、
		/// 必要なパラメータを「配置・設定」したものを set() で登録する。
		/// 
		///	もとの名前で置き換える場合には、
		/// 元の名前を指定して、その名前でgetしたインスタンスから、
		/// 必要なパラメータを「配置・設定」したもの（＝同じデータ）
		/// を set() で登録する。
		/// </summary>
		/// <param name="template"></param>
		public void set( SiteTemplate template ) {
			// Names are compared after trimming and case-sensitively. On a match the existing
			// entry takes the given template's values with copyFrom, and the list keeps its
			// original instance and position. Only a new name appends.
			foreach( SiteTemplate temp in templates ) {
				if( temp.getName().Trim() == template.getName().Trim() ) {
					temp.copyFrom( template );
					return;
				}
			}

			// A new name goes to the end, so indices of existing templates stay valid.
			templates.Add( template );
		}

		/// <summary>
		/// 指定された名称に合致するテンプレートを返す
		/// 合致するものが無ければ、nullを返す
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public SiteTemplate get( String name ) {
			// Returns the first template whose trimmed name equals the trimmed argument, compared
			// case-sensitively.
			foreach( SiteTemplate template in templates ) {
				if( template.getName().Trim() == name.Trim() ) {
					return template;
				}
			}

			return null;
		}

		/// <summary>
		/// 指定されたインデックスに合致するテンプレートを返す
		/// 合致するものが無ければ、nullを返す
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public SiteTemplate get( int index ) {
			// An out-of-range index, or any other failure, is logged and returns null instead of
			// throwing.
			try {
				return templates[index];
			} catch(Exception ex) {
				Log.writeErrorLog(GetType().Name + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name);
				Log.writeErrorLog("index=" + index);
				Log.writeErrorLog(ex.StackTrace);
			}
			return null;
		}

		/// <summary>
		/// 指定された文字列に合致する、URI（対象URLのうちの、リンク先抽出対象を示す、複数ディレクトリ階層長による文字列）
		/// を持つテンプレートを返す
		/// 合致するテンプレートがない場合には、nullを返す
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public SiteTemplate getMatched( String url ) {
			int index = getMatchedIndex( url );
			if( 0 <= index ) {
				return templates[index];
			}

			return null;
		}

		/// <summary>
		/// Uses the same trimmed, case-sensitive comparison as get(name), and returns -1 when no
		/// name matches.
		/// </summary>
		public int getIndex( String name ) {
			for (var i = 0; i < templates.Count; i++) {
				if (templates[i].getName().Trim() == name.Trim()) {
					return i;
				}
			}

			return -1;
		}


		/// <summary>
		/// 指定された文字列に合致する、URI（対象URLのうちの、リンク先抽出対象を示す、複数ディレクトリ階層長による文字列）
		/// を持つテンプレートのインデックスを返す
		/// 合致するテンプレートがない場合には、-1を返す
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public int getMatchedIndex( String url ) {
			url = url.Trim();

			for (var i = 0; i < templates.Count; i++) {
				String uri = templates[i].getURI().Trim();
				if (uri != null && uri.Length > 0 && url.StartsWith(uri, StringComparison.OrdinalIgnoreCase)) {
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// デフォルト設定の個数を返す
		/// </summary>
		/// <returns></returns>
		public int getDefaultCount() {
			// Counts every flagged template; set(XmlDocument) uses zero as the sign to assign a
			// default.
			int count = 0;
			
			foreach( SiteTemplate template in templates) {
				if( template.isDefault() ) {
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// デフォルト設定する。
		/// </summary>
		/// <param name="index"></param>
		public void setDefault(int index) {
			// Flags only the template at index and clears the rest. With three templates,
			// setDefault(1) gives false, true, false, and setDefault(5) clears all three.
			int count = 0;
			foreach( SiteTemplate template in templates) {
				template.setDefault( count == index );
				count++;
			}
		}

		/// <summary>
		/// デフォルト設定されているテンプレートを返す。
		/// </summary>
		/// <returns></returns>
		public SiteTemplate getDefault() {
			// Returns the first flagged template, or null when none is flagged.
			foreach( SiteTemplate template in templates) {
				if( template.isDefault() ) {
					return template;
				}
			}

			return null;
		}

		/// <summary>
		/// デフォルト設定されているテンプレートのインデックスを返す。
		/// 無い場合には -1を返す。
		/// </summary>
		/// <returns></returns>
		public int getDefaultIndex() {
			for (int i = 0; i < templates.Count; i++) {
				if( templates[i].isDefault() ) {
					return i;
				}
			}

			return -1;
		}


		/// <summary>
		/// デフォルト設定を解除する
		/// </summary>
		public void clearDefault() {
			// After this, getDefault returns null until setDefault is called.
			foreach( SiteTemplate template in templates ) {
				template.setDefault( false );
			}
		}

		/// <summary>
		/// 指定されたテンプレートのインデックスを削除する
		/// </summary>
		/// <param name="index"></param>
		public void remove( int index ) {
			// An out-of-range index is ignored. Removing shifts later templates down by one, so
			// stored indices become stale.
			if( 0 <= index && index < count() ) {
				templates.RemoveAt( index );
			}
		}


//
//======================================
//

		/// <summary>
		/// userAgent を登録する
		/// </summary>
		/// <param name="userAgent"></param>
		public void setUserAgent( String userAgent ) {
			// Trims before storing; createClient sends the header only when the stored value is
			// non-empty.
			this.userAgent = userAgent.Trim();
			
		}

		/// <summary>
		/// userAgent を入手する
		/// </summary>
		/// <returns></returns>
		public String getUserAgent() {
			return this.userAgent;
		}

		/// <summary>
		/// 既存ディレクトリの処理の設定
		/// </summary>
		/// <param name="lumpIfDirExists"></param>
		public void setLumpIfDirExists( IfDirExists lumpIfDirExists ) {
			// Setters change only memory; the file changes when save() runs.
			this.lumpIfDirExists = lumpIfDirExists;
		}

		/// <summary>
		/// 既存ディレクトリの処理の取得
		/// </summary>
		/// <returns></returns>
		public IfDirExists getLumpIfDirExists() {
			return this.lumpIfDirExists;
		}


		/// <summary>
		/// 保存ファイル名の設定
		/// </summary>
		/// <param name="saveFile"></param>
		public void setSaveFile( SAVEFILE saveFile ) {
			this.saveFile = saveFile;
		}

		/// <summary>
		/// 保存ファイル名の設定の取得
		/// </summary>
		/// <returns></returns>
		public SAVEFILE getSaveFile() {
			return this.saveFile;
		}

		/// <summary>
		/// アプリケーションログファイル作成 ON
		/// </summary>
		public void setApplicationLogEnabled( Boolean enabled ) {
			this.applicationLog = enabled;
		}

		/// <summary>
		/// 画面ログファイル作成 ON
		/// </summary>
		public void setPageLogEnabled( Boolean enabled ) {
			this.pageLog = enabled;
		}

		/// <summary>
		/// アプリケーションログ出力状態
		/// </summary>
		/// <returns></returns>
		public Boolean isApplicationLogEnabled() {
			return this.applicationLog;
		}
		
		/// <summary>
		/// 画面ログ出力状態
		/// </summary>
		/// <returns></returns>
		public Boolean isPageLogEnabled() {
			return this.pageLog;
		}


		/// <summary>
		/// 最大結果表示件数：設定
		/// </summary>
		/// <param name="count"></param>
		public void setResultMaxCount( int count ) {
			// Values above 1000 are ignored and the old count kept, whereas loading clamps them:
			// setResultMaxCount(1500) leaves 50, but 1500 in the file gives 1000.
			if( count <= RESULT_MAXCOUNT_LIMIT) {
				this.resultMaxCount = count;
			}
		}
		/// <summary>
		/// 最大結果表示件数：取得
		/// </summary>
		/// <returns></returns>
		public int getResultMaxCount() {
			return this.resultMaxCount;
		}
		
		
//
//======================================
//
		/// <summary>
		/// リストをCompareで並び変える
		/// </summary>
		/// <param name="comparison"></param>
		public void sort( Comparison<SiteTemplate> comparison ) {
			// Reordering shifts positions, so indices from getIndex, getDefaultIndex and
			// getMatchedIndex become stale, and the first-match order of getMatchedIndex changes.
			templates.Sort( comparison );
		}

		/// <summary>
		/// リストをIComparerを使用して並び変える
		/// </summary>
		/// <param name="comparer"></param>
		public void sort( IComparer<SiteTemplate> comparer ) {
			templates.Sort( comparer );
		}


#region Enum
	/// <summary>
	/// Written to and read from the file as "None", "Title" and "URL".
	/// </summary>
	public enum SAVEFILE {
		NONE,
		TITLE,
		URL
	}

	/// <summary>
	/// Written to and read from the file under the same names as the members.
	/// </summary>
	public enum IfDirExists {
		ShowDialog,
		OverWrite,
		Skip
	}
#endregion
	}
}
