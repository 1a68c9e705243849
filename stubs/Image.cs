// Stand-in for an image of the engine framework bririlin.unity: the art is missing, so an image is
// a blank placeholder known by its name, and by its size where a caller cuts frames from it.
namespace bririlin.unity.surface{
	public class Image{
		public string Name;
		public int Width;
		public int Height;

		public Image(string name, int width = 0, int height = 0){
			Name = name;
			Width = width;
			Height = height;
		}

		public override string ToString(){
			return Name;
		}
	}
}
