// Stand-in for a font of the engine framework bririlin.unity: only its size.
namespace bririlin.unity.surface{
	public class Font{
		public int Size;

		public Font(int size){
			Size = size;
		}
	}
}
