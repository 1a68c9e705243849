using System;
using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace surface{
	/// <summary>
	/// A touch area of this frame at its screen position, and the id or key it sends.
	/// </summary>
	public record Touch(int Kind, int X, int Y, int W, int H, int Id, TouchOption Option);

	/// <summary>
	/// The screen the game is drawn on, and the touch areas recorded for the current frame.
	/// </summary>
	public class GameView{
		public static List<Touch> Touches = new List<Touch>();
		int width_;
		int height_;

		public GameView(int width, int height){
			width_ = width;
			height_ = height;
		}

		public int GetGameWidth(){
			return width_;
		}

		public int GetGameHeight(){
			return height_;
		}

		/// <summary>
		/// The game area is 240 wide; what the screen has beyond that is split between the soft
		/// key strips at its two sides.
		/// </summary>
		public int GetSideSoftWidth(){
			return Math.Max(0, (width_ - 240) / 2);
		}

		/// <summary>
		/// A touch that sends key with no area on the screen.
		/// </summary>
		public static void AddTouch(int kind, int key, TouchOption option){
			Touches.Add(new Touch(kind, 0, 0, 0, 0, key, option));
		}

		public static void AddTouch(Graphics g, int kind, int x, int y, int w, int h, int id, TouchOption option = null){
			Touches.Add(new Touch(kind, g.GetOriginX() + x, g.GetOriginY() + y, w, h, id, option));
		}

		/// <summary>
		/// Draws frame of image, whose frames are squares in a row, at (x, y) and records a touch
		/// over it that sends key.
		/// </summary>
		public static void AddTouch(Graphics g, int kind, int x, int y, Image image, int frame, int key, TouchOption option = null){
			g.DrawImage(image, x, y, image.Height * frame, 0, image.Height, image.Height);
			AddTouch(g, kind, x, y, image.Height, image.Height, key, option);
		}
	}
}
