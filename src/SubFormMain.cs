using surface;
using apdat;
using main;
using bririlin.unity.surface;

namespace form{
	public partial class SubForm: MyFormBase{
		// Where the system submenu opens, beside the selected button of the command bar.
		int TSubMenuX;
		int TSubMenuY;

		public SubForm(GameView view, Canvas canvas, AppData apdat): base(view, canvas, apdat){
		}

		/// <summary>
		/// The host calls this once a frame: it advances the counters that the animations read,
		/// starts the frame's touches afresh and draws the overlays.
		/// </summary>
		public void Draw(Graphics g){
			loopCounter_++;
			GameForm.KeyAnimeT++;
			GameView.Touches.Clear();
			_draw2(g);
		}
	}
}
