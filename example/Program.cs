// The host's part: builds the form for a 240 x 240 screen, sets a small game state, takes ModeMenu
// and ModeForm from its two arguments, draws three frames and prints the last frame's lines and
// touches.
using System;
using System.IO;
using form;
using main;
using surface;
using apdat;
using bririlin.unity.surface;

// Drawing output from the Graphics and the Canvas goes to one shared StringWriter, so renderer and
// filtering lines appear in call order. SubForm reads its game state from GameForm's static
// arrays, which are filled below before any drawing.
StringWriter frame = new StringWriter();
Graphics g = new Graphics(frame);
SubForm subForm = new SubForm(new GameView(240, 240), new Canvas(frame), new AppData());

// These three arrays are parallel and must keep equal lengths. A negative graph code draws the
// picture of its absolute value, so -2 gives imgBill[2].
string[] names = new string[]{"水田", "畑", "道", "茶屋", "長屋", "寺", "蔵"};
int[] tabs = new int[]{0, 0, 0, 1, 1, 2, 2};
int[] graphs = new int[]{1, 2, -2, 3, 4, 5, -7};
GameForm.KentikuMax = names.Length;
for(int i = 0; i < names.Length; i++){
	GameForm.KentikuName[i] = names[i];
	GameForm.KentikuEnabled[i] = 3;
	GameForm.KentikuFormX[i] = tabs[i];
	GameForm.KentikuGraph[i] = graphs[i];
	GameForm.KentikuPoint[i] = i;
	GameForm.KentikuBillMax[i] = 5;
	GameForm.KentikuLevel[i] = 1;
	GameForm.KentikuAisyo[i] = i % 3;
	GameForm.KentikuHiyou[i] = 300 * (i + 1);
	GameForm.KentikuHX[i] = 60;
	GameForm.KentikuHY[i] = 40;
	// DrawBillSample takes this as the source y, so building 3 is cut from row 120.
	GameForm.KentikuShort[i][1] = (short) (40 * i);
	GameForm.KentikuKenkyuCost[i, 0] = 10 * i;
	GameForm.KentikuKenkyuCost[i, 3] = 3 * i;
	GameForm.KentikuKenkyuCost[i, 4] = 500 * (i + 1);
	GameForm.List[i] = i;
}
GameForm.ListMax = names.Length;
GameForm.KaishaPListMax[1] = 2;
GameForm.KentikuTimeKenkyu[4] = 37;
GameForm.KenkyuName = new string[]{"農業", "商業", "工業", "文化"};
GameForm.KenkyuPoint = new int[]{120, 45, 30, 8};
GameForm.Shikin = 5000;
GameForm.TownKokudaka = 12500;
GameForm.TownRank[0] = 5;
GameForm.MenuNew[1] = 1;
GameForm.MenuSubY = 5;

// Missing or non-numeric arguments make int.Parse throw before anything is drawn.
GameForm.ModeMenu = int.Parse(args[0]);
GameForm.ModeForm = int.Parse(args[1]);
for(int i = 0; i < 3; i++){
	// Draw also clears GameView.Touches, so after the loop the writer and the touches hold only
	// the third frame. Its counters have each advanced by three.
	frame.GetStringBuilder().Clear();
	subForm.Draw(g);
}
Console.Write(frame);
foreach(Touch touch in GameView.Touches){
	Console.WriteLine(touch);
}
