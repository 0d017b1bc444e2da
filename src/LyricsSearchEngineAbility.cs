/*
 * Holds an engine's name, response speed, score and viability, with one display symbol per
 * Viability value.
 */
namespace SylaFen {
	public class LyricsSearchEngineAbility {
		public enum Viability { none, life, death }
		public string name = "";
		public int responseSpeed;
		public double score;
		public Viability viable;

		public static string[] viabilitySymbol = { "－", "○", "×" };
	}
}
