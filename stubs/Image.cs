// Stand-in for an image of the engine framework bririlin.unity: the art is missing, so an image is
// a blank placeholder known by its name, and by its height where square frames are cut from it.
namespace bririlin.unity.surface{
	public class Image{
		public string Name;
		public int Height;

		public Image(string name, int height = 0){
			Name = name;
			Height = height;
		}

		public override string ToString(){
			return Name;
		}
	}
}
