using System.Globalization;
using surface;
using apdat;
using bririlin.unity.surface;

namespace form{
	/// <summary>
	/// What every form of the game shares: the touch kinds of its lists, the view, canvas and app
	/// data it draws for, its scroll and selection state, and the text and menu helpers.
	/// </summary>
	public abstract class MyFormBase{
		public const int TYPE_TEST2 = 11;
		public const int TYPE_SAVE_MENU = 14;
		const int MENU_WIDTH = 100;

		protected GameView view_;
		protected Canvas canvas_;
		protected AppData apdat_;
		protected int scrollValue_;
		public int select_;
		protected int loopCounter_;

		protected MyFormBase(GameView view, Canvas canvas, AppData apdat){
			view_ = view;
			canvas_ = canvas;
			apdat_ = apdat;
		}

		/// <summary>
		/// The font for a spec such as "11,+14,,2", whose first field is the size.
		/// </summary>
		protected Font LF(string spec){
			return new Font(int.Parse(spec.Split(',')[0]));
		}

		/// <summary>
		/// The template with each &lt;n&gt; replaced by args[n].
		/// </summary>
		protected string LT(string template, params object[] args){
			for(int i = 0; i < args.Length; i++){
				template = template.Replace("<" + i + ">", args[i].ToString());
			}
			return template;
		}

		protected string YEN(string unit, long amount){
			return amount + unit;
		}

		protected bool Jp(){
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja";
		}

		/// <summary>
		/// Draws a menu box at (x, y), one row of 26 pixels an item and 3 more for its frame, with
		/// the row at selected highlighted.
		/// </summary>
		protected void DrawMenu(Graphics g, string[] items, int x, int y, int selected){
			g.SetColor(247, 240, 222);
			g.FillRect(x, y, MENU_WIDTH, 3 + 26 * items.Length);
			g.SetColor(133, 103, 22);
			g.DrawRect(x, y, MENU_WIDTH, 3 + 26 * items.Length);
			for(int i = 0; i < items.Length; i++){
				if(i == selected){
					g.SetColor(255, 177, 159);
					g.FillRect(x + 2, y + 2 + 26 * i, MENU_WIDTH - 3, 25);
				}
				g.SetColor(60, 40, 10);
				g.DrawString(items[i], x + 8, y + 2 + 26 * i + 18);
			}
		}
	}
}
