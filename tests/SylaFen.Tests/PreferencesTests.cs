/*
 * Tests for Preferences and SerializationData: a full save-and-load round trip, and
 * NormalizeMySelectionData matching each selection list to the loaded engines. Both start from
 * App.Reset and add engines straight to SylaFen.lyricsSearchEngineList before touching the
 * preferences.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace SylaFen.Tests
{
	public class PreferencesTests
	{
		/// <summary>
		/// Serializes to a fresh temp file and returns its text, so two objects can be compared by
		/// their saved XML.
		/// </summary>
		static string Saved(SerializationData data)
		{
			string file = Path.Combine(App.TempFolder(), "SylaFen.xml");
			Assert.True(data.Serialize(file));
			return File.ReadAllText(file);
		}

		[Fact]
		public void SettingsSurviveSerializeThenDeserializeUnchanged()
		{
			App.Reset();
			SylaFen.lyricsSearchEngineList.Add(App.Engine("A", "Type=1"));
			SylaFen.lyricsSearchEngineList.Add(App.Engine("B", "Type=1"));
			Preferences preferences = SylaFen.preferences;
			// Normalizing first creates an entry for each engine in every selection list, so the
			// indexing below has items to change.
			preferences.NormalizeMySelectionData();
			preferences.mySelectionName[0] = "お気に入り";
			preferences.mySelectionData[1][0].enabled = false;
			preferences.RequestInterval = 2500;
			preferences.titleCutting = Preferences.Cutting.keyword;
			preferences.savingLyricsEncoding = Preferences.FileEncoding.utf16Bom;
			SerializationData data = new SerializationData {
				preferences = preferences,
				formDimensions = new FormDimensions(),
				lyricsSearchEngineAbilities = new List<LyricsSearchEngineAbility> { new LyricsSearchEngineAbility { name = "A", score = 0.5 } }
			};

			string file = Path.Combine(App.TempFolder(), "SylaFen.xml");
			data.Serialize(file);
			SerializationData read = SerializationData.Deserialize(file);

			// Six selection lists come back after loading.
			Assert.Equal(6, read.preferences.mySelectionData.Count);
			Assert.Equal(preferences.lyricsFileFormat, read.preferences.lyricsFileFormat);
			// Equal XML for the original and the loaded copy shows that every saved field
			// survived.
			Assert.Equal(Saved(data), Saved(read));
		}

		[Fact]
		public void NormalizeKeepsOrderAndFlagsDropsAVanishedEngineAndAppendsANewOne()
		{
			App.Reset();
			foreach (string name in new[] { "A", "B", "C" }) SylaFen.lyricsSearchEngineList.Add(App.Engine(name, "Type=1"));
			Preferences preferences = SylaFen.preferences;
			// List 2 gets C recorded at the wrong index, an engine that no longer exists, and a
			// lower-case "a".
			preferences.mySelectionData[2].AddRange(new[] {
				new MySelectionItem { name = "C", enabled = false, lyricsSearchEngineIndex = 0 },
				new MySelectionItem { name = "Gone", enabled = true, lyricsSearchEngineIndex = 1 },
				new MySelectionItem { name = "a", enabled = true, lyricsSearchEngineIndex = 2 } });

			preferences.NormalizeMySelectionData();

			// Gone is dropped. C keeps its place and flag but takes its real index 2. The "a"
			// entry is matched without case and is shown as A at index 0. B, missing from the
			// list, is appended enabled.
			Assert.Equal(new[] { "C False 2", "A True 0", "B True 1" },
				preferences.mySelectionData[2].Select(d => d.name + " " + d.enabled + " " + d.lyricsSearchEngineIndex));
			// Every one of the six lists ends with exactly one entry per engine.
			Assert.All(preferences.mySelectionData, list => Assert.Equal(3, list.Count));
		}
	}
}
