/*
 * Tests SubForm by drawing frames into a StringWriter shared by the stub Graphics and Canvas, then
 * matching the written lines and the touches left in GameView.Touches. Because GameForm is static,
 * every test first restores all its non-constant fields from a snapshot taken once, then sets only
 * the state it needs and calls Draw as the host would. Expected numbers are traced from the stubs:
 * a position includes the origin, and an imgNum source x is nine times the digit drawn.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using form;
using main;
using surface;
using apdat;
using bririlin.unity.surface;

public class SubFormTests{
	StringWriter frame_ = new StringWriter();
	Graphics g_;
	AppData apdat_ = new AppData();
	SubForm subForm_;

	// The game's initial state, which each test starts from.
	static Dictionary<FieldInfo, object> initial_ = typeof(GameForm).GetFields().Where(f => !f.IsLiteral).ToDictionary(f => f, f => Copy(f.GetValue(null)));

	/// <summary>
	/// Copies each array so tests can change the restored fields while the snapshot stays
	/// untouched.
	/// </summary>
	static object Copy(object value){
		// Clone of a jagged array copies only the outer level, so each row of KentikuShort is
		// cloned too.
		if(value is short[][] rows){
			return rows.Select(r => (short[]) r.Clone()).ToArray();
		}
		return value is Array array ? array.Clone() : value;
	}

	/// <summary>
	/// xUnit builds a new instance per test, so this restore runs before each one.
	/// </summary>
	public SubFormTests(){
		foreach(KeyValuePair<FieldInfo, object> field in initial_){
			field.Key.SetValue(null, Copy(field.Value));
		}
		g_ = new Graphics(frame_);
		subForm_ = new SubForm(new GameView(240, 240), new Canvas(frame_), apdat_);
	}

	// Draws n frames as the host does and returns the last one's lines.
	string[] Draw(int n){
		for(int i = 0; i < n; i++){
			// Clearing before each frame leaves only the last frame's lines to be returned.
			frame_.GetStringBuilder().Clear();
			subForm_.Draw(g_);
		}
		return frame_.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	void Bill(int i, string name, int tab){
		// KentikuMax is raised, never lowered, so buildings can be added in any order.
		GameForm.KentikuMax = Math.Max(GameForm.KentikuMax, i + 1);
		GameForm.KentikuName[i] = name;
		GameForm.KentikuEnabled[i] = 3;
		GameForm.KentikuFormX[i] = tab;
		GameForm.KentikuGraph[i] = 1;
	}

	[Fact]
	public void CommandBarGrowsInWithItsButtonsAndCursor(){
		GameForm.ModeMenu = 1;
		GameForm.MenuSubY = 2;
		GameForm.MenuNew[4] = 1;
		apdat_.save_.ints[3] = 1;
		int[] widths = new int[3];
		string[] lines = null;
		for(int f = 0; f < 3; f++){
			lines = Draw(1);
			widths[f] = int.Parse(lines.First(l => l.StartsWith("DrawScaledImage imgInterface0 7 29 ")).Split(' ')[4]);
		}
		// The strip widens by 28 pixels a frame: 27, 55, then 83.
		Assert.Equal(new int[]{27, 55, 83}, widths);
		string[] labels = new string[]{"建築", "行政", "経済", "情報", "地図", "ｼｽﾃﾑ"};
		for(int i = 0; i < 6; i++){
			// Only the third label, at MenuSubY 2, is drawn in the highlight colour.
			Assert.Equal(i == 2, lines.Single(l => l.StartsWith("DrawString \"" + labels[i] + "\"")).EndsWith("rgb(242,241,239)"));
			// A button id packs 12 in the high 16 bits and the button index in the low bits.
			Assert.Single(GameView.Touches, t => t.Kind == 8 && t.Id == (12 << 16 | i));
		}
		Assert.Single(GameView.Touches, t => t.Kind == 4 && t.Id == 22);
		// The badge of menu 4 only.
		Assert.Equal("DrawImage imgMain 8 138 73 157 19 10", lines.Single(l => l.Contains(" 73 157 19 10 ")).Split(" rgb")[0]);
		int strip = Array.FindIndex(lines, l => l.StartsWith("DrawScaledImage imgInterface0 7 "));
		int lastStrip = Array.FindLastIndex(lines, l => l.StartsWith("DrawScaledImage imgInterface0 7 "));
		// With ints[3] at 1, linear filtering is switched off before the first strip and back on
		// after the last.
		Assert.True(Array.IndexOf(lines, "SetLinearFilterEnable False") < strip && lastStrip < Array.IndexOf(lines, "SetLinearFilterEnable True"));
		// The cursor arrow beside the selected row.
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgMain 8") && l.Contains(" 88 66 0 16 10 "));
	}

	[Fact]
	public void StatusBarShowsFiguresRankAndTheResearchBanner(){
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		GameForm.ModeForm = 8;
		GameForm.TownRank[0] = 5;
		GameForm.TownKokudaka = 12;
		// Building 0 is on tab 0, building 1 on tab 1 and building 2 on tab 2.
		Bill(0, "水田", 0);
		Bill(1, "長屋", 1);
		Bill(2, "寺", 2);
		string[] lines = Draw(1);
		Assert.Contains(lines, l => l.StartsWith("DrawString \"5位\""));
		// The source x values of 9 and 18 are the digits 1 and 2 of the 12 of TownKokudaka, and
		// the source y of 30 is style 3.
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgNum 58 226 9 30 9 10 "));
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgNum 67 226 18 30 9 10 "));
		Assert.DoesNotContain(lines, l => l.Contains("研究\""));
		GameForm.KentikuTimeKenkyu[0] = 10;
		Assert.Contains(Draw(1), l => l.StartsWith("DrawString \"水田研究\""));
		GameForm.KentikuTimeKenkyu[1] = 37;
		GameForm.TownRank[0] = 150;
		lines = Draw(1);
		Assert.Contains(lines, l => l.StartsWith("DrawString \"長屋研究\""));
		// 37 of KentikuMaxKenkyu's 120 is 30.8%, shown truncated as 30%.
		Assert.Contains(lines, l => l.StartsWith("DrawString \"30%\""));
		// A rank of 150 is shown as dashes where a rank of 5 showed its number.
		Assert.Contains(lines, l => l.StartsWith("DrawString \"--位\""));
		// The research panel of the main screen, its points ending at the column's right edge.
		GameForm.ModeMenu = 1;
		GameForm.ModeForm = 0;
		GameForm.KenkyuName[3] = "文化";
		GameForm.KenkyuPoint[3] = 8;
		lines = Draw(1);
		Assert.Contains(lines, l => l.StartsWith("DrawString \"文化\" 181 197 "));
		// The source x of 72 is the digit 8, drawn in style 1 and ending at x 230.
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgNum 221 201 72 10 9 10 "));
	}

	[Fact]
	public void SystemSubmenuOpensBesideTheCommandBarMovedUpToFit(){
		GameForm.ModeMenu = 1;
		GameForm.ModeForm = 6;
		GameForm.MenuSubY = 5;
		string[] lines = Draw(1);
		// Five items make the box 3 + 26 * 5 = 133 high, so its top at 107 puts its bottom at the
		// 240 edge.
		Assert.StartsWith("FillRect 88 107 100 133 ", lines.First(l => l.StartsWith("FillRect")));
		foreach(string item in new string[]{"セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了"}){
			Assert.Contains(lines, l => l.StartsWith("DrawString \"" + item + "\""));
		}
	}

	[Fact]
	public void BuildingListShowsTheTabsBuildingsByPage(){
		GameForm.ModeForm = 1;
		for(int i = 0; i < 11; i++){
			Bill(i, "建物" + i, i < 10 ? 0 : 1);
			GameForm.KentikuPoint[i] = i;
			GameForm.KentikuBillMax[i] = 5;
		}
		GameForm.KentikuEnabled[3] = 2;
		GameForm.KentikuGraph[1] = -5;
		GameForm.KaishaPListMax[0] = 2;
		GameForm.KentikuHiyou[2] = 1200;
		GameForm.StatusY = 1;
		string[] lines = Draw(3);
		// Building 3 drops out because its KentikuEnabled is 2, and building 10 because it is on
		// tab 1.
		Assert.Equal(new int[]{0, 1, 2, 4, 5, 6, 7, 8, 9}, GameForm.List.Take(GameForm.ListMax));
		// Three pages of scrolling: the 155 pixels of the thumb's track in thirds.
		Assert.Equal(2, GameForm.FormPageMax);
		// 155 / 3 = 51.
		Assert.Contains(lines, l => l.StartsWith("FillRect 191 53 3 51 rgb(150,71,0)"));
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgBill1 57 76 "));
		// Building 1's graph code of -5 draws the picture imgBill5.
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgBill5 126 76 "));
		// Five left of building 0, two of them built.
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgNum 107 91 27 0 9 10 "));
		Assert.Contains(lines, l => l.StartsWith("DrawString \"建物2\" 27 222 "));
		Assert.Contains(lines, l => l.StartsWith("DrawString \"1200両\""));
		Assert.Single(GameView.Touches, t => t.Kind == 18 && t.Id == 16 && t.W == 16);
		// A source x of 48 is the fourth 16-pixel frame of seb0.
		Assert.Contains(lines, l => l.StartsWith("DrawImage seb0 49 39 48 0 16 16 "));
		// The last page has five buildings and one empty cell, which is still touched.
		GameForm.FormPageNow = 2;
		lines = Draw(1);
		Assert.Equal(5, GameView.Touches.Count(t => t.Kind == MyFormBase.TYPE_TEST2 && t.W == 66));
		Assert.Single(GameView.Touches, t => t.Kind == MyFormBase.TYPE_TEST2 && t.W == 64);
	}

	[Fact]
	public void BuildingListSelectionFollowsTheCursorToAnotherRow(){
		GameForm.ModeForm = 1;
		for(int i = 0; i < 6; i++){
			Bill(i, "建物" + i, 0);
		}
		Draw(1);
		GameForm.StatusY = 1;
		GameForm.StatusX = 1;
		Draw(1);
		// Setting the cursor to row 1, column 1 moves the selection to 3.
		Assert.Equal(3, subForm_.select_);
	}

	// Four buildings in the research list: 0 under research, 1 short of points, 2 of funds, 3 affordable.
	void ResearchList(){
		// Filling List and ListMax here means the test supplies the research list directly.
		GameForm.ModeForm = 3;
		for(int i = 0; i < 4; i++){
			Bill(i, "建物" + i, 0);
			GameForm.List[i] = i;
		}
		GameForm.ListMax = 4;
		GameForm.Shikin = 500;
		GameForm.KenkyuPoint[0] = 7;
		GameForm.KentikuTimeKenkyu[0] = 60;
		GameForm.KentikuKenkyuCost[1, 2] = 50;
		GameForm.KentikuKenkyuCost[2, 4] = 900;
		GameForm.KentikuKenkyuCost[3, 4] = 300;
	}

	[Fact]
	public void ResearchBoxColoursEachRowByWhatItNeeds(){
		ResearchList();
		string[] lines = Draw(1);
		Assert.Contains(lines, l => l.StartsWith("DrawString \"めやす箱 1/2\" 120 39 size=11 center "));
		Assert.Contains("DrawString \"建物0\" 28 92 size=11 left rgb(30,30,255)", lines);
		// A research time of 60 out of 120 is shown as 50%.
		Assert.Contains("DrawString \"研究中 50%\" 210 92 size=11 right rgb(30,30,255)", lines);
		Assert.Contains("DrawString \"建物1\" 28 108 size=11 left rgb(255,30,30)", lines);
		Assert.Contains("DrawString \"建物2\" 28 124 size=11 left rgb(255,30,30)", lines);
		Assert.Contains("DrawString \"建物3\" 28 140 size=11 left rgb(30,30,30)", lines);
		Assert.Contains("DrawString \"300両\" 210 140 size=11 right rgb(30,30,30)", lines);
		string[] status = new string[]{"研究ポイントが不足", "研究資金が足りません", "決定で研究します"};
		for(int i = 0; i < 3; i++){
			GameForm.StatusY = i + 1;
			// StatusY 1 to 3 select rows 1 to 3, each of which shows the message for its own
			// state.
			Assert.Contains(Draw(1), l => l.StartsWith("DrawString \"" + status[i] + "\" 120 198 "));
		}
		// Page 2: the point cost that can't be met in style 2, and the points owned.
		GameForm.FormX = 1;
		lines = Draw(1);
		// The source x of 45 is the digit 5 of building 1's cost of 50 in point type 2, and the
		// source y of 20 is style 2.
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgNum 164 111 45 20 9 10 "));
		// The source x of 63 is the digit 7 of KenkyuPoint[0].
		Assert.Contains(lines, l => l.StartsWith("DrawImage imgNum 117 199 63 0 9 10 "));
	}

	[Fact]
	public void ResearchBoxRefusalSlidesInAndCountsDown(){
		ResearchList();
		GameForm.StatusY = 3;
		GameForm.KenkyuNoTime = 40;
		GameForm.KenkyuNoIndex = 4;
		// At a KenkyuNoTime of 40 the message sits at y 206.
		Assert.Contains(Draw(1), l => l.StartsWith("DrawString \"研究資金が足りません\" 112 206 "));
		Assert.Equal(39, GameForm.KenkyuNoTime);
		// One frame later KenkyuNoTime is 39 and the message has moved up 5 pixels to y 201.
		Assert.Contains(Draw(1), l => l.StartsWith("DrawString \"研究資金が足りません\" 112 201 "));
		Assert.Equal(38, GameForm.KenkyuNoTime);
	}
}
