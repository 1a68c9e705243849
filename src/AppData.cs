using bririlin.unity.surface;

namespace apdat{
	/// <summary>
	/// The player's saved settings and the common resources.
	/// </summary>
	public class AppData{
		public SaveData save_ = new SaveData();
		public ResCom resCom_ = new ResCom();

		public static int ClampMin(int value, int min){
			return value < min ? min : value;
		}

		public class SaveData{
			// ints[3]: linear filtering, 1 on.
			public int[] ints = new int[4];
		}

		public class ResCom{
			// seb[0]: the page arrows, square frames in a row.
			public Image[] seb = new Image[]{new Image("seb0", 16)};
		}
	}
}
