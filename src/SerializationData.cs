/*
 * Bundles preferences, search engine abilities and form dimensions for saving to and loading from
 * one UTF-8 XML file. Both directions swallow exceptions: Serialize reports failure as false and
 * Deserialize as null.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace SylaFen
{
	/// <summary>
	/// シリアライズとデシリアライズのデータをまとめたクラスです。
	/// </summary>
	public class SerializationData
	{
		public Preferences preferences;
		public List<LyricsSearchEngineAbility> lyricsSearchEngineAbilities;
		public FormDimensions formDimensions;

		public bool Serialize(string xmlFile)
		{
			try
			{
				XmlSerializer seri = new XmlSerializer(typeof(SerializationData));
				// Passing false overwrites an existing file instead of appending to it.
				using (StreamWriter streamWriter = new StreamWriter(xmlFile, false, Encoding.UTF8))
				{
					seri.Serialize(streamWriter, this);
					streamWriter.Flush();
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public static SerializationData Deserialize(string xmlFile)
		{
			try
			{
				XmlSerializer seri = new XmlSerializer(typeof(SerializationData));
				using (XmlTextReader streamReader = new XmlTextReader(xmlFile))
				{
					// DTD processing is prohibited, so a document that declares a DTD fails to
					// load and null is returned.
					streamReader.DtdProcessing = DtdProcessing.Prohibit;
					return (SerializationData)seri.Deserialize(streamReader);
				}
			}
			catch
			{
				return null;
			}
		}
	}
}
