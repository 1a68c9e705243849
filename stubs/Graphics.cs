// Stand-in for the renderer of the engine framework bririlin.unity, which can't be had here. It
// keeps origin, colour, font, clip and render mode, and writes one line a call that draws or that
// changes the clip or the render mode: positions with the origin added, draws with the colour.
using System.IO;

namespace bririlin.unity.surface{
	public class Graphics{
		TextWriter out_;
		int ox_;
		int oy_;
		int color_;
		Font font_ = new Font(12);
		int[] clip_;
		int[] renderMode_ = new int[]{0, 255, 0};

		public Graphics(TextWriter output){
			out_ = output;
		}

		public static int GetColorOfRGB(int r, int g, int b){
			return r << 16 | g << 8 | b;
		}

		/// <summary>
		/// Makes font the current one, the default font for null, and returns it.
		/// </summary>
		public Font GetFont(Font font){
			font_ = font ?? new Font(12);
			return font_;
		}

		public int GetOriginX(){
			return ox_;
		}

		public int GetOriginY(){
			return oy_;
		}

		public void SetOrigin(int x, int y){
			ox_ = x;
			oy_ = y;
		}

		public void SetColor(int r, int g, int b){
			color_ = GetColorOfRGB(r, g, b);
		}

		public void SetColor(int color){
			color_ = color;
		}

		public void SetClip(int x, int y, int w, int h){
			clip_ = new int[]{ox_ + x, oy_ + y, w, h};
			out_.WriteLine("SetClip " + string.Join(" ", clip_));
		}

		public void ClearClip(){
			clip_ = null;
			out_.WriteLine("ClearClip");
		}

		public void SetRenderMode(int mode, int src, int dst){
			renderMode_ = new int[]{mode, src, dst};
			out_.WriteLine("SetRenderMode " + string.Join(" ", renderMode_));
		}

		public void DrawScaledImage(Image img, int dx, int dy, int dw, int dh, int sx, int sy, int sw, int sh){
			Draw("DrawScaledImage " + img + " " + (ox_ + dx) + " " + (oy_ + dy) + " " + dw + " " + dh + " " + sx + " " + sy + " " + sw + " " + sh);
		}

		public void DrawImage(Image img, int dx, int dy, int sx, int sy, int w, int h){
			Draw("DrawImage " + img + " " + (ox_ + dx) + " " + (oy_ + dy) + " " + sx + " " + sy + " " + w + " " + h);
		}

		public void DrawString(string text, int x, int y, int align = 0){
			DrawString(font_, text, x, y, align);
		}

		/// <summary>
		/// Draws text at (x, y): align 2 centres it on x, 4 ends it at x, anything else starts it there.
		/// </summary>
		public void DrawString(Font font, string text, int x, int y, int align = 0){
			Draw("DrawString \"" + text + "\" " + (ox_ + x) + " " + (oy_ + y) + " size=" + font.Size + " " + (align == 2 ? "center" : align == 4 ? "right" : "left"));
		}

		public void FillRect(int x, int y, int w, int h){
			Draw("FillRect " + (ox_ + x) + " " + (oy_ + y) + " " + w + " " + h);
		}

		public void DrawRect(int x, int y, int w, int h){
			Draw("DrawRect " + (ox_ + x) + " " + (oy_ + y) + " " + w + " " + h);
		}

		void Draw(string line){
			out_.WriteLine(line + " rgb(" + (color_ >> 16) + "," + (color_ >> 8 & 255) + "," + (color_ & 255) + ")");
		}
	}
}
