/*
 * Public fields record the main form's location, size, splitter distances and an auto-mode
 * selection index.
 */
using System.Drawing;

namespace SylaFen
{
	/// <summary>
	/// メインフォームの表示位置とサイズを記録するためのクラスです。
	/// シリアライズが可能です。
	/// </summary>
	public class FormDimensions
	{
		public Point location;
		public Size size;
		public int verticalSplitContainerDistance;
		public int horizontalSplitContainerDistance;
		public int autoModeMySelectionIndex;
	}
}
