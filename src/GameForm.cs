using System;
using System.Linq;
using bririlin.unity.surface;

namespace main{
	/// <summary>
	/// The game's state that the forms draw from, its images and its drawing helpers.
	/// </summary>
	public static class GameForm{
		public const int KENTIKU_SIZE = 64;

		public static int ModeMenu;
		public static int ModeForm;
		public static int[] MenuTime = new int[2];
		public static int MenuSubY;
		public static int[] MenuNew = new int[6];
		public static int KeyAnimeT;
		public static int FormX;
		public static int FormY;
		public static int FormPageMax;
		public static int FormPageNow;
		public static int StatusX;
		public static int StatusY;
		public static int[] List = new int[KENTIKU_SIZE];
		public static int ListMax;

		public static int KentikuMax;
		public static string[] KentikuName = new string[KENTIKU_SIZE];
		public static int[] KentikuEnabled = new int[KENTIKU_SIZE];
		public static int[] KentikuFormX = new int[KENTIKU_SIZE];
		public static int[] KentikuGraph = new int[KENTIKU_SIZE];
		public static int[] KentikuPoint = new int[KENTIKU_SIZE];
		public static short[] KentikuPointIndex = new short[KENTIKU_SIZE];
		public static int[] KentikuZX = new int[KENTIKU_SIZE];
		public static int[] KentikuZY = new int[KENTIKU_SIZE];
		public static int[] KentikuHX = new int[KENTIKU_SIZE];
		public static int[] KentikuHY = new int[KENTIKU_SIZE];
		public static short[][] KentikuShort = Enumerable.Range(0, KENTIKU_SIZE).Select(i => new short[2]).ToArray();
		public static int[] KentikuBillMax = new int[KENTIKU_SIZE];
		public static int[] KaishaPListMax = new int[KENTIKU_SIZE];
		public static int[] KentikuMode = new int[KENTIKU_SIZE];
		public static int[] KentikuAisyo = new int[KENTIKU_SIZE];
		public static int[] KentikuLevel = new int[KENTIKU_SIZE];
		public static int[] KentikuTimeKenkyu = new int[KENTIKU_SIZE];
		public static int[] KentikuHiyou = new int[KENTIKU_SIZE];
		// Research costs of each building: the four point types, then funds.
		public static int[,] KentikuKenkyuCost = new int[KENTIKU_SIZE, 5];
		public static int KentikuMaxKenkyu = 120;

		public static string[] KenkyuName = new string[4];
		public static int[] KenkyuPoint = new int[4];
		public static int KenkyuNoTime;
		public static int KenkyuNoIndex;
		public static long Shikin;
		public static long TownKokudaka;
		public static int[] TownRank = new int[1];

		public static Image imgInterface0 = new Image("imgInterface0");
		public static Image imgInterface2 = new Image("imgInterface2");
		public static Image imgMain = new Image("imgMain");
		public static Image imgDataIcon = new Image("imgDataIcon");
		public static Image imgNum = new Image("imgNum");
		public static Image imgSeason = new Image("imgSeason");
		public static Image imgSeasonB = new Image("imgSeasonB");
		public static Image[] imgRoad = new Image[]{new Image("imgRoad0"), new Image("imgRoad1")};
		public static Image[] imgBill = Enumerable.Range(0, 31).Select(i => new Image("imgBill" + i)).ToArray();

		/// <summary>
		/// Draws value in the digits of imgNum, 9 pixels wide each, from row style: starting at x
		/// for b = 0, ending at x for b = 1.
		/// </summary>
		public static void DrawYen(Graphics g, int x, int y, long value, int a, int b, int style = 0){
			string s = value.ToString();
			if(b == 1){
				x -= 9 * s.Length;
			}
			for(int i = 0; i < s.Length; i++){
				g.DrawImage(imgNum, x + 9 * i, y, 9 * (s[i] - '0'), 10 * style, 9, 10);
			}
		}

		/// <summary>
		/// Draws building i's picture with its offset (KentikuZX, KentikuZY) from (x, y); a negative
		/// graph code takes the picture of the code's negative.
		/// </summary>
		public static void DrawBillSample(Graphics g, int x, int y, int i){
			g.DrawImage(imgBill[Math.Abs(KentikuGraph[i])], x + KentikuZX[i], y + KentikuZY[i], KentikuShort[i][0], KentikuShort[i][1], KentikuHX[i], KentikuHY[i]);
		}

		public static int KentikuHiyou_(int i){
			return KentikuHiyou[i];
		}

		/// <summary>
		/// Building i's research cost in point type t, 0 to 3, or in funds, t = 4.
		/// </summary>
		public static int KenkyuCost(int a, int i, int t){
			return KentikuKenkyuCost[i, t];
		}

		/// <summary>
		/// Draws a window w x h centred in the 240 x 240 game area, its title at the top in a font of
		/// that size.
		/// </summary>
		public static void DrawWindow(Graphics g, int w, int h, int size, string title){
			g.SetColor(247, 240, 222);
			g.FillRect((240 - w) / 2, (240 - h) / 2, w, h);
			g.SetColor(133, 103, 22);
			g.DrawRect((240 - w) / 2, (240 - h) / 2, w, h);
			g.SetColor(60, 40, 10);
			g.DrawString(new Font(size), title, 120, (240 - h) / 2 + 4, 2);
		}

		public static void DrawBox(Graphics g, int x1, int y1, int x2, int y2){
			g.SetColor(255, 250, 240);
			g.FillRect(x1, y1, x2 - x1, y2 - y1);
			g.SetColor(172, 177, 25);
			g.DrawRect(x1, y1, x2 - x1, y2 - y1);
		}
	}
}
