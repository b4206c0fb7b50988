/*
 * Adds a name and a default flag to a site setting and turns the whole template into an XML
 * element named Site and back. createElement writes one child per single value and one repeated
 * child per list entry, skipping empty tag rows and null lists; the XmlElement constructor reads
 * those children back, so a list written with no entries comes back as null, as it was. get()
 * hands out a separate SiteSetting copy, and the indexed getters let a form fill its grids row by
 * row.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BSFdown.settings {
	/// <summary>
	/// 名前を付けて保存するサイト設定（テンプレート）
	/// </summary>
	public class SiteTemplate : SiteSetting {

		private const String tag_Name = "Name";
		private const String tag_Default = "Default";
		private const String tag_URI = "URI";
		private const String tag_Dir = "Dir";
		private const String tag_Encoding = "Encoding";
		private const String tag_TitleTag = "TitleTag";
		private const String tag_MinSize = "MinSize";
		private const String tag_MaxSize = "MaxSize";
		private const String tag_TagAttr = "TagAttr";
			private const String tag_TagAttr_Tag = "Tag";
			private const String tag_TagAttr_Attr = "Attr";
		private const String tag_SaveStrStart = "SaveStrStart";
		private const String tag_SaveStrEnd = "SaveStrEnd";
		private const String tag_IgnoreStrStart = "IgnoreStrStart";
		private const String tag_IgnoreStrEnd = "IgnoreStrEnd";

		private const String element_Template = "Site";

		private String name;
		private Boolean defaultFlag;



		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SiteTemplate() {
			name = "";
			defaultFlag = false;
		}

		/// <summary>
		/// コンストラクタ：createElement() で書き込んだ要素から読み込む
		/// </summary>
		/// <param name="element"></param>
		public SiteTemplate( XmlElement element ) : this() {
			// Repeated children are gathered here in document order and turned into arrays only
			// after the loop.
			List<String[]> tagAttr = new List<String[]>();
			List<String> saveStrStart = new List<String>();
			List<String> saveStrEnd = new List<String>();
			List<String> ignoreStrStart = new List<String>();
			List<String> ignoreStrEnd = new List<String>();

			foreach( XmlElement item in element ) {
				// Values are trimmed, so spaces at either end of a saved value do not survive a
				// round trip.
				String value = item.InnerText.Trim();
				// Unknown child names fall through the switch and are ignored; a repeated single
				// value such as Name keeps the last one read.
				switch( item.Name.Trim() ) {
				case tag_Name:			name = value;										break;
				// Only the exact text True, as createElement writes it, sets the flag; true or
				// anything else reads as false.
				case tag_Default:		defaultFlag = (value == Boolean.TrueString);		break;
				case tag_URI:			setURI( value );									break;
				case tag_Dir:			setDir( value );									break;
				case tag_Encoding:		setEncoding( value );								break;
				case tag_TitleTag:		setTitleTag( value );								break;
				// Text that is not a whole number makes long.Parse throw, and the constructor
				// fails; MaxSize goes through setMaxSize and is clamped like any other value.
				case tag_MinSize:		setMinSize( long.Parse( value ) );					break;
				case tag_MaxSize:		setMaxSize( long.Parse( value ) );					break;
				case tag_SaveStrStart:	saveStrStart.Add( value );							break;
				case tag_SaveStrEnd:	saveStrEnd.Add( value );							break;
				case tag_IgnoreStrStart:	ignoreStrStart.Add( value );					break;
				case tag_IgnoreStrEnd:	ignoreStrEnd.Add( value );							break;
				case tag_TagAttr:
					// A TagAttr with no Tag or no Attr child gets "" in that column.
					tagAttr.Add( new String[] { getChildText( item, tag_TagAttr_Tag ), getChildText( item, tag_TagAttr_Attr ) } );
					break;
				}
			}

			// Two TagAttr children give a 2 × 2 array, one row each, tag in column 0 and attribute
			// in column 1.
			String[,] tagAttrArray = new String[tagAttr.Count, 2];
			for( int i = 0; i < tagAttr.Count; i++ ) {
				tagAttrArray[i, 0] = tagAttr[i][0];
				tagAttrArray[i, 1] = tagAttr[i][1];
			}
			setTagAttr( tagAttrArray );
			// MainForm と同様、空のリストは null とする
			setSaveStrStart( toArray( saveStrStart ) );
			setSaveStrEnd( toArray( saveStrEnd ) );
			setIgnoreStrStart( toArray( ignoreStrStart ) );
			setIgnoreStrEnd( toArray( ignoreStrEnd ) );
		}

		private static String getChildText( XmlElement element, String tag ) {
			// The indexer returns the first child element with that name, or null when there is
			// none.
			XmlElement child = element[tag];
			return (child == null) ? "" : child.InnerText.Trim();
		}

		private static String[] toArray( List<String> list ) {
			return (list.Count > 0) ? list.ToArray() : null;
		}

		/// <summary>
		/// テンプレートをXMLの要素として作成する
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <returns></returns>
		public XmlElement createElement( XmlDocument xmlDoc ) {
			XmlElement element = xmlDoc.CreateElement( element_Template );
			appendText( element, tag_Name, name );
			appendText( element, tag_Default, defaultFlag ? Boolean.TrueString : Boolean.FalseString );
			appendText( element, tag_URI, getURI() );
			appendText( element, tag_Dir, getDir() );
			appendText( element, tag_Encoding, getEncoding() );
			appendText( element, tag_TitleTag, getTitleTag() );
			appendText( element, tag_MinSize, getMinSize().ToString() );
			appendText( element, tag_MaxSize, getMaxSize().ToString() );
			for( int i = 0; i < getTagCount(); i++ ) {
				String[] row = getTagAttr( i );
				// 空行（グリッドの新規行）は保存しない
				if( row[0].Length == 0 && row[1].Length == 0 ) {
					continue;
				}
				// Passing null text makes an empty container that the two children below fill.
				XmlElement tagAttr = appendText( element, tag_TagAttr, null );
				appendText( tagAttr, tag_TagAttr_Tag, row[0] );
				appendText( tagAttr, tag_TagAttr_Attr, row[1] );
			}
			// A null list writes nothing, which the constructor reads back as null.
			appendAll( element, tag_SaveStrStart, getSaveStrStart() );
			appendAll( element, tag_SaveStrEnd, getSaveStrEnd() );
			appendAll( element, tag_IgnoreStrStart, getIgnoreStrStart() );
			appendAll( element, tag_IgnoreStrEnd, getIgnoreStrEnd() );
			return element;
		}

		private static XmlElement appendText( XmlElement parent, String tag, String text ) {
			XmlElement element = parent.OwnerDocument.CreateElement( tag );
			if( text != null ) {
				element.InnerText = text;
			}
			parent.AppendChild( element );
			return element;
		}

		private static void appendAll( XmlElement parent, String tag, String[] values ) {
			if( values != null ) {
				foreach( String value in values ) {
					appendText( parent, tag, value );
				}
			}
		}


//======================================
//

		/// <summary>
		/// テンプレート名として使用できるか
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static Boolean checkName( String name ) {
			// Names made only of spaces are rejected, for example "  " gives false.
			return name != null && name.Trim().Length > 0;
		}

		/// <summary>
		/// テンプレートの値を持つ、新しいサイト設定を返す
		/// </summary>
		/// <returns></returns>
		public SiteSetting get() {
			// Copies only the SiteSetting values; the name and default flag stay with the
			// template, and changing the copy does not touch it.
			SiteSetting setting = new SiteSetting();
			setting.copyFrom( this );
			return setting;
		}

		public void setName( String name ) {
			this.name = (name == null) ? "" : name;
		}
		public String getName() {
			return name;
		}

		public void setDefault( Boolean defaultFlag ) {
			this.defaultFlag = defaultFlag;
		}
		public Boolean isDefault() {
			return defaultFlag;
		}


//======================================
//	MainForm への展開用

		public int getTagCount() {
			return getTagAttr().GetLength( 0 );
		}
		public String[] getTagAttr( int index ) {
			String[,] tagAttr = getTagAttr();
			// Returns a new two-element array, so changing it leaves the table as is; an index at
			// or past getTagCount() throws.
			return new String[] { tagAttr[index, 0], tagAttr[index, 1] };
		}

		public int getSaveStrStartCount() {
			return count( getSaveStrStart() );
		}
		public String getSaveStrStart( int index ) {
			// Indexes the stored array directly, so call it only with an index below
			// getSaveStrStartCount(), which is 0 when the list is null; the other three pairs
			// below work the same way.
			return getSaveStrStart()[index];
		}

		public int getSaveStrEndCount() {
			return count( getSaveStrEnd() );
		}
		public String getSaveStrEnd( int index ) {
			return getSaveStrEnd()[index];
		}

		public int getIgnoreStrStartCount() {
			return count( getIgnoreStrStart() );
		}
		public String getIgnoreStrStart( int index ) {
			return getIgnoreStrStart()[index];
		}

		public int getIgnoreStrEndCount() {
			return count( getIgnoreStrEnd() );
		}
		public String getIgnoreStrEnd( int index ) {
			return getIgnoreStrEnd()[index];
		}

		private static int count( String[] array ) {
			return (array == null) ? 0 : array.Length;
		}
	}
}
