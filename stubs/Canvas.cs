// Stand-in for the canvas of the engine framework bririlin.unity: writes each change of its
// linear filtering as a line.
using System.IO;

namespace bririlin.unity.surface{
	public class Canvas{
		TextWriter out_;

		public Canvas(TextWriter output){
			out_ = output;
		}

		public void SetLinearFilterEnable(bool enable){
			out_.WriteLine("SetLinearFilterEnable " + enable);
		}
	}
}
