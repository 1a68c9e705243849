// Stand-in for the touch options of the engine framework bririlin.unity: it keeps the values it is
// given.
namespace bririlin.unity.ui{
	public class TouchOption{
		public int[] Values;
		public int[] Margins = new int[4];
		public int Flags;

		public static TouchOption Create(params int[] values){
			return new TouchOption{Values = values};
		}

		public TouchOption Margin(int left, int top, int right, int bottom){
			Margins = new int[]{left, top, right, bottom};
			return this;
		}

		public TouchOption Flag(int flags){
			Flags = flags;
			return this;
		}
	}
}
