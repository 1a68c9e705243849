/*
 * Draws one frame of sub-form overlays onto g and registers a touch region with GameView.AddTouch
 * for each control it draws. GameForm.ModeMenu and GameForm.ModeForm choose what is drawn: the
 * side menu, the status bar, the building grid, the research list or the popup menu. Most blocks
 * save the graphics origin, set it to (0,0) for screen-space layout and restore it afterward.
 * GameForm.MenuTime counters rise once per call up to 3 and scale sizes, so panels grow over three
 * frames. The side-menu block sets TSubMenuX/TSubMenuY before the mode 6 popup reads them, and the
 * list modes keep scrollValue_ and select_ in step with GameForm's page and cursor.
 */
using main;
using surface;
using apdat;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace form{
	public partial class SubForm: MyFormBase{
		/// <summary>
		/// Blocks run in a fixed order, so later ones paint over earlier ones: side menu, status
		/// layer, menu cursor, then the panel for the current ModeForm.
		/// </summary>
		void _draw2(Graphics g){
			g.GetFont(null);
			// Clears any clip left from earlier drawing so the overlays are not cut off.
			g.ClearClip();

			int ox = g.GetOriginX();
			int oy = g.GetOriginY();
			g.SetOrigin(0, 0);
			// Reset to 0 every call, so when the side menu is closed the mode 6 popup is anchored
			// at the top-left corner.
			TSubMenuX = 0;
			TSubMenuY = 0;

			if(GameForm.ModeMenu == 1){
				string[] menus = new string[]{"建築", "行政", "経済", "情報", "地図", "ｼｽﾃﾑ"};
				// Capped at 3 and used as a fraction n/3 of full width. The bar is 64*130/100 = 83
				// px, so over three frames it is 83*1/3 = 27, then 55, then 83 px.
				GameForm.MenuTime[0]++;
				if(GameForm.MenuTime[0] > 3){
					GameForm.MenuTime[0] = 3;
				}
				int mmx = 6;
				int mmy = 28;
				int mmw = 130;
				g.DrawScaledImage(GameForm.imgInterface2, 0, 25, 37, view_.GetGameHeight() - 25, 0, 0, 37, 235);
				// The menu background is drawn with linear filtering off; the setting is restored
				// from save_.ints[3] after the bars are drawn.
				canvas_.SetLinearFilterEnable(false);
				GameView.AddTouch(4, 22, TouchOption.Create(2));
				for(int i = 0; i < menus.Length; i++){
					//タッチ受付範囲
					GameView.AddTouch(g, 8, mmx + 1, mmy + 26 * i, 64 * mmw / 100, 27, 12 << 16 | i);
					// The first and last rows use different source heights than the middle rows. A
					// row equal to MenuSubY takes its source 25 px lower, from the highlighted
					// strip.
					if(i == 0){
						g.DrawScaledImage(GameForm.imgInterface0, mmx + 1, mmy + 1 + 26 * i, 64 * mmw / 100 * GameForm.MenuTime[0] / 3, 27, 176, 65 + (i != GameForm.MenuSubY ? 0 : 25), 64 * GameForm.MenuTime[0] / 3, 24);
					}else if(i == menus.Length - 1){
						g.DrawScaledImage(GameForm.imgInterface0, mmx + 1, mmy + 1 + 26 * i, 64 * mmw / 100 * GameForm.MenuTime[0] / 3, 27, 176, 67 + (i != GameForm.MenuSubY ? 0 : 25), 64 * GameForm.MenuTime[0] / 3, 22);
					}else{
						g.DrawScaledImage(GameForm.imgInterface0, mmx + 1, mmy + 1 + 26 * i, 64 * mmw / 100 * GameForm.MenuTime[0] / 3, 26, 176, 67 + (i != GameForm.MenuSubY ? 0 : 25), 64 * GameForm.MenuTime[0] / 3, 21);
					}
					// Draws a 1 px separator above each row except the first.
					if(i > 0){
						g.DrawScaledImage(GameForm.imgInterface0, mmx + 1, mmy + 26 * i, 64 * mmw / 100 * GameForm.MenuTime[0] / 3, 1, 37, 89, 64 * GameForm.MenuTime[0] / 3, 1);
					}
				}
				// Anchors the popup at the menu's right edge and the selected row's top. With
				// MenuSubY = 2 that gives X = 6+83-1 = 88 and Y = 28+52-1 = 79.
				TSubMenuX = mmx + 64 * mmw / 100 - 1;
				TSubMenuY = mmy + 26 * GameForm.MenuSubY - 1;
				canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
				for(int i = 0; i < menus.Length; i++){
					// Each row's icon comes from a 16 px column of the sheet, at x = 16*i.
					g.DrawScaledImage(GameForm.imgMain, mmx + 4 + 3, mmy + 5 + 26 * i + 1, 16, 16, 16 * i, 54, 16, 16);
					if(GameForm.MenuSubY == i){
						g.SetColor(242, 241, 239);
					}else{
						g.SetColor(60, 40, 10);
					}
					g.DrawString(LF("11,+14,,2"), menus[i], mmx + 5 + 23 - 18 + 6 + 13 + 10, mmy - 25 + 42 + 1 + 26 * i - 14 + 3);
					// A badge is drawn on a row only when its MenuNew flag is exactly 1.
					if(GameForm.MenuNew[i] == 1){
						g.DrawImage(GameForm.imgMain, mmx + 23 - 18 - 3, mmy - 25 + 42 + 26 * i - 11, 73, 157, 19, 10);
					}
				}
			}
			g.SetOrigin(ox, oy);
			// The status layer shows in mode 0 with the side menu open, and in modes 8, 17 and 19.
			if((GameForm.ModeForm == 0 && GameForm.ModeMenu == 1) || GameForm.ModeForm == 8 || GameForm.ModeForm == 17 || GameForm.ModeForm == 19){
				ox = g.GetOriginX();
				oy = g.GetOriginY();
				g.SetOrigin(0, 0);

				// Takes the highest building index with research in progress. sg stays -1 when
				// none is found, so index 0 is shown too.
				int sg = -1;
				for(int i = 0; i < GameForm.KentikuMax; i++){
					if(GameForm.KentikuTimeKenkyu[i] > 0){
						sg = i;
					}
				}
				if(sg >= 0){
					// The research panel sits at a fixed offset from the right edge of the game
					// area, inside the side soft width.
					int xx = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 80;
					int yy = 60;
					g.DrawScaledImage(GameForm.imgInterface0, xx + 9, yy, 151, 20, 0, 26, 240, 20);
					g.DrawImage(GameForm.imgDataIcon, xx + 9 + 6, yy + 3, 39, 73, 15, 15);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>研究", LT(GameForm.KentikuName[sg])), xx + 9 + 28, yy + 16 - 14 + 1);
					// Integer percentage. For example, 30*100/120 = 25.
					g.DrawString(GameForm.KentikuTimeKenkyu[sg] * 100 / GameForm.KentikuMaxKenkyu + "%", xx + 162 - 10, yy + 16 - 14 + 1, 4);
				}

				// The bottom bar's height is 21*MenuTime[0]/3, so it grows together with the side
				// menu.
				g.DrawScaledImage(GameForm.imgInterface0, view_.GetSideSoftWidth(), view_.GetGameHeight() - 21, AppData.ClampMin(view_.GetGameWidth(), 240 + view_.GetSideSoftWidth() * 2) - view_.GetSideSoftWidth() * 2, 21 * GameForm.MenuTime[0] / 3, 0, 25, 240, 21 * GameForm.MenuTime[0] / 3);
				g.SetColor(60, 100, 200);
				g.DrawString("総石高", view_.GetSideSoftWidth() + 10, view_.GetGameHeight() - 4 + 1 - 14);
				// Outside Jp() the value moves 20 px right to leave room for the label.
				GameForm.DrawYen(g, view_.GetSideSoftWidth() + 10 + 48 + (!Jp() ? 20 : 0), view_.GetGameHeight() - 4 - 10, GameForm.TownKokudaka, 0, 0, 3);
				g.SetColor(60, 100, 200);
				g.DrawString("全国ﾗﾝｷﾝｸﾞ", view_.GetGameWidth() - view_.GetSideSoftWidth() - 100, view_.GetGameHeight() - 4 + 1 - 14);
				// Ranks above 100 show a placeholder instead of a number.
				if(GameForm.TownRank[0] <= 100){
					g.DrawString(LT("<0>位", GameForm.TownRank[0]), view_.GetGameWidth() - view_.GetSideSoftWidth() - 10, view_.GetGameHeight() - 4 + 1 - 14, 4);
				}else{
					g.DrawString(LT("--位"), view_.GetGameWidth() - view_.GetSideSoftWidth() - 10, view_.GetGameHeight() - 4 + 1 - 14, 4);
				}
				if(GameForm.ModeForm == 0){
					int xx = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
					int yy = view_.GetGameHeight() - 240 + 173;
					g.DrawImage(GameForm.imgInterface0, xx, yy, 0, 110, 159, 43);
					// Four point totals in a 2×2 grid, with column i%2 (78 px apart) and row i/2
					// (21 px apart). For example, i = 3 draws at (xx+78, yy+21).
					for(int i = 0; i < 4; i++){
						g.DrawImage(GameForm.imgDataIcon, xx + 6 + 78 * (i % 2), yy + 4 + 21 * (i / 2), 16 * i, 17, 16, 15);
						g.SetColor(51, 26, 89);
						g.DrawString(LF("11,-1,+1"), GameForm.KenkyuName[i], xx + 25 + 78 * (i % 2), yy + 17 + 21 * (i / 2) - 14);
						GameForm.DrawYen(g, xx + 74 + 78 * (i % 2), yy + 17 + 21 * (i / 2) - 10, GameForm.KenkyuPoint[i], 0, 1, 1);
					}
				}
				g.SetOrigin(ox, oy);
			}
			if(GameForm.ModeMenu == 1){
				ox = g.GetOriginX();
				oy = g.GetOriginY();
				g.SetOrigin(0, 0);

				int mmx = 8;
				int mmy = 28;

				if(GameForm.ModeForm == 0){
					// (KeyAnimeT/6)%2 moves the cursor by 1 px every 6 ticks, marking row
					// MenuSubY.
					g.DrawImage(GameForm.imgMain, mmx + 3 + 40 + (GameForm.KeyAnimeT / 6) % 2 + 29, mmy + 8 + 26 * GameForm.MenuSubY, 66, 0, 16, 10);
				}
				g.SetOrigin(ox, oy);
			}


			g.SetColor(0, 255, 0);
			// Building grid: six cells in 2 columns and 3 rows. Cell i1 shows list entry
			// FormPageNow*2 + i1, so each page step scrolls one row of two.
			if(GameForm.ModeForm == 1){
				const int mmx = 50;
				const int mmy = 29;
				int mw = 64;
				int mh = 48;
				GameForm.MenuTime[1]++;
				if(GameForm.MenuTime[1] > 3){
					GameForm.MenuTime[1] = 3;
				}

				// List is rebuilt every frame from buildings with KentikuEnabled >= 3 that belong
				// to tab FormX, so it always matches the current tab.
				GameForm.ListMax = 0;
				for(int i = 0; i < GameForm.KentikuMax; i++){
					if(GameForm.KentikuEnabled[i] >= 3 && GameForm.KentikuFormX[i] == GameForm.FormX){
						GameForm.List[GameForm.ListMax] = i;
						GameForm.ListMax++;
					}
				}
				// Counts extra scroll steps beyond the first six items. For ListMax 9: (9-6)/2 +
				// 9%2 = 2; for 8: 1+0 = 1; for 7: 0+1 = 1; for 6 or fewer it stays 0.
				GameForm.FormPageMax = 0;
				if(GameForm.ListMax > 6){
					GameForm.FormPageMax = (GameForm.ListMax - 6) / 2 + GameForm.ListMax % 2;
				}
				for(int i1 = 0; i1 < 6; i1++){
					int m = 180;
					// The cell under the cursor, StatusY*2 + StatusX, gets the highlight fill
					// color.
					if(i1 == GameForm.StatusY * 2 + GameForm.StatusX){
						g.SetColor(Graphics.GetColorOfRGB(128, 232, 255));
					}else{
						g.SetColor(Graphics.GetColorOfRGB(247, 247, 247));
					}
					// The fill uses render mode 1 with weights m and 255-m; mode 0 is restored
					// right after, so the borders are drawn normally.
					g.SetRenderMode(1, m, 255 - m);
					g.FillRect(mmx + 3 + (mw + 5) * (i1 % 2), mmy - 24 + 46 + 1 + (mh + 4) * (i1 / 2), (mw + 4) * GameForm.MenuTime[1] / 3, (mh + 3) * GameForm.MenuTime[1] / 3);
					g.SetRenderMode(0, 255, 0);
					g.SetColor(172, 177, 25);
					g.DrawRect(mmx + 2 + (mw + 5) * (i1 % 2), mmy - 24 + 46 + (mh + 4) * (i1 / 2), (mw + 5) * GameForm.MenuTime[1] / 3, (mh + 4) * GameForm.MenuTime[1] / 3);
					g.SetColor(61, 78, 42);
					// Cells in the bottom row get an inner border 1 px taller than the upper rows.
					if(i1 / 2 < 2){
						g.DrawRect(mmx + 3 + (mw + 5) * (i1 % 2), mmy - 24 + 47 + (mh + 4) * (i1 / 2), (mw + 3) * GameForm.MenuTime[1] / 3, (mh + 2) * GameForm.MenuTime[1] / 3);
					}else{
						g.DrawRect(mmx + 3 + (mw + 5) * (i1 % 2), mmy - 24 + 47 + (mh + 4) * (i1 / 2), (mw + 3) * GameForm.MenuTime[1] / 3, (mh + 3) * GameForm.MenuTime[1] / 3);
					}
					g.SetColor(106, 135, 73);
					g.DrawRect(mmx + 4 + (mw + 5) * (i1 % 2), mmy - 24 + 48 + (mh + 4) * (i1 / 2), (mw + 1) * GameForm.MenuTime[1] / 3, (mh + 1) * GameForm.MenuTime[1] / 3);

					// Only cells that hold an item get a picture. Empty cells still register a
					// touch (below) with the same packed value.
					if(GameForm.ListMax > GameForm.FormPageNow * 2 + i1){
						// Because + binds tighter than |, the low bits hold scrollValue_*2 + i1,
						// the list position of the cell.
						GameView.AddTouch(g, TYPE_TEST2, mmx + 5 + (mw + 5) * (i1 % 2) - 1, mmy - 24 + 49 + (mh + 4) * (i1 / 2) - 1, mw + 2, mh + 2, 2 << 16 | scrollValue_ * 2 + i1, TouchOption.Create(16).Margin(0, 0, 0, 0));
						// Clips to the cell's current grown size so art cannot spill into
						// neighbouring cells.
						g.SetClip(mmx + 5 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2), mw * GameForm.MenuTime[1] / 3, mh * GameForm.MenuTime[1] / 3);
						// KentikuGraph chooses the art: non-negative values and the listed
						// negatives use DrawBillSample; -2 and -3 use the road sheets; -12, -13
						// and -14 take source x,y from KentikuShort and size from KentikuHX/HY;
						// -18 uses a fixed rectangle; anything else shows the name as text.
						if(GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] >= 0 || GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -5 || GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -6 || GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -8 || GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -9 || GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -15){
							// An entry with KentikuPoint 47 draws the sample of building
							// KentikuPointIndex[24] with an extra overlay instead of its own
							// sample.
							if(GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i1]] == 47){
								// The offsets subtract KentikuZX/ZY of the same building that is
								// drawn, so different samples line up in the cell.
								GameForm.DrawBillSample(g, mmx + 5 + (mw + 5) * (i1 % 2) + 2 - GameForm.KentikuZX[GameForm.KentikuPointIndex[24]], mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 14 + 8 - GameForm.KentikuZY[GameForm.KentikuPointIndex[24]], GameForm.KentikuPointIndex[24]);
								g.DrawImage(GameForm.imgMain, mmx + 5 + (mw + 5) * (i1 % 2) + 8, mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 14 + 15 + 3, 0, 70, 43, 21);
							}else{
								GameForm.DrawBillSample(g, mmx + 5 + (mw + 5) * (i1 % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i1]], mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 14 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i1]], GameForm.List[GameForm.FormPageNow * 2 + i1]);
							}
						}else if(GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -2){
							g.DrawImage(GameForm.imgRoad[0], mmx + 7 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 48 - 2 - 30, 60, 58, 60, 29);
						}else if(GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -3){
							g.DrawImage(GameForm.imgRoad[1], mmx + 7 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 48 - 2 - 30, 60, 0, 60, 29);
						}else if(GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -12){
							g.DrawImage(GameForm.imgSeason, mmx + 7 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i1]], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i1]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i1]][1], GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i1]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i1]]);
						}else if(GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -13){
							g.DrawImage(GameForm.imgBill[13], mmx + 7 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i1]], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i1]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i1]][1], GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i1]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i1]]);
						}else if(GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -14){
							g.DrawImage(GameForm.imgSeasonB, mmx + 7 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i1]], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i1]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i1]][1], GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i1]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i1]]);
						}else if(GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i1]] == -18){
							g.DrawImage(GameForm.imgBill[30], mmx + 7 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 48 - 2 - 30 - 8, 180, 0, 60, 37);
						}else{
							g.SetColor(21, 26, 59);
							g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + i1]], mmx + 6 + (mw + 5) * (i1 % 2) + 6, mmy - 24 + 48 + (mh + 4) * (i1 / 2) + 30 - 14);
						}

						if(GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i1]] >= 0){
							// fg is KentikuBillMax minus KaishaPListMax for the building's point
							// value. It is shown only when KentikuBillMax is non-negative.
							int fg = GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i1]] - GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i1]]];
							g.DrawImage(GameForm.imgNum, mmx + 7 + (mw + 5) * (i1 % 2) + 59 - 4 - 20, mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 5 + 34 - 2, 108, 0, 9, 10);
							GameForm.DrawYen(g, mmx + 7 + (mw + 5) * (i1 % 2) + 59, mmy - 24 + 49 + (mh + 4) * (i1 / 2) + 5 + 34 - 2, fg, 0, 1, 0);
						}
						// When KentikuMode >= 2 and KaishaPListMax is 0, an icon blinks.
						// (KeyAnimeT/15)%2 switches the source x between 0 and 23.
						if(GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + i1]] >= 2 && GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i1]]] == 0){
							g.DrawImage(GameForm.imgMain, mmx + 6 + (mw + 5) * (i1 % 2) + 2, mmy + (mh + 4) * (i1 / 2) + 26, 23 * ((GameForm.KeyAnimeT / 15) % 2), 10, 23, 14);
						}
						// Clears the per-cell clip before the next cell sets its own.
						g.ClearClip();
					}else{
						GameView.AddTouch(g, TYPE_TEST2, mmx + 5 + (mw + 5) * (i1 % 2), mmy - 24 + 49 + (mh + 4) * (i1 / 2), mw, mh, 2 << 16 | scrollValue_ * 2 + i1, TouchOption.Create().Margin(0, 0, 0, 0));
					}
				}

				g.SetColor(62, 83, 42);
				// The outer frame scales with MenuTime[0], not MenuTime[1], so it follows the side
				// menu's growth.
				g.DrawRect(mmx - 1, mmy + 22, (mw * 2 + 19 + 1) * GameForm.MenuTime[0] / 3, ((mh + 4) * 3 + 24 - 22 + 1) * GameForm.MenuTime[0] / 3);
				g.SetColor(172, 177, 25);
				g.DrawRect(mmx + 1, mmy + 1 + 1, (mw * 2 + 19 - 2 - 1) * GameForm.MenuTime[0] / 3, ((mh + 4) * 3 + 24 - 2) * GameForm.MenuTime[0] / 3 - 1);
				g.SetColor(175, 139, 30);
				g.DrawRect(mmx, mmy + 1, (mw * 2 + 18) * GameForm.MenuTime[0] / 3, ((mh + 4) * 3 + 24) * GameForm.MenuTime[0] / 3 - 1);
				g.SetColor(133, 103, 22);
				g.FillRect(mmx, mmy + 1, 1, ((mh + 4) * 3 + 24 + 1 - 2) * GameForm.MenuTime[0] / 3);
				g.DrawImage(GameForm.imgInterface0, mmx - 1, mmy, 0, 65, 149, 23);
				g.DrawImage(GameForm.imgInterface0, mmx - 1 + 4, mmy + 2, 52, 67, 44, 19);
				g.DrawImage(GameForm.imgInterface0, mmx - 1 + 98, mmy, 50, 65, 51, 23);
				// The active tab's highlight is placed 48 px per tab index.
				g.DrawImage(GameForm.imgInterface0, mmx + 4 + 48 * GameForm.FormX - 1, mmy + 2, 4, 67, 44, 19);

				for(int i = 0; i < 3; i++){
					// The three tab touches carry 5 in the high bits and the tab index in the low
					// bits.
					GameView.AddTouch(g, 3, mmx + 1 + 49 * i, mmy + 1, 49, 20, 5 << 16 | i, TouchOption.Create().Margin(2, 2, 30, 0));
				}

				g.SetColor(61, 40, 10);
				if(GameForm.FormX == 0){
					g.SetColor(242, 241, 239);
				}
				g.DrawString(LF("11,,+1"), "環境", mmx + 13, mmy - 24 + 41 - 14);
				g.SetColor(61, 40, 10);
				if(GameForm.FormX == 1){
					g.SetColor(242, 241, 239);
				}
				g.DrawString(LF("11,,+1"), "生活", mmx + 13 + 48, mmy - 24 + 41 - 14);
				g.SetColor(61, 40, 10);
				if(GameForm.FormX == 2){
					g.SetColor(242, 241, 239);
				}
				g.DrawString(LF("11,,+1"), "施設", mmx + 13 + 96, mmy - 24 + 41 - 14);
				// Arrow touch regions move 0–3 px, because (loopCounter_%20)/5 steps once every 5
				// ticks.
				GameView.AddTouch(g, 18, mmx - 1 - (loopCounter_ % 20) / 5, mmy + 10, apdat_.resCom_.seb[0], 3, 16, TouchOption.Create().Margin(20, 5, 20, 5));
				GameView.AddTouch(g, 18, mmx - 1 + 147 + (loopCounter_ % 20) / 5, mmy + 10, apdat_.resCom_.seb[0], 1, 18, TouchOption.Create().Margin(5, 20, 20, 5));

				ox = g.GetOriginX();
				oy = g.GetOriginY();
				g.SetOrigin(0, 0);
				g.DrawScaledImage(GameForm.imgInterface0, view_.GetSideSoftWidth(), view_.GetGameHeight() - 21, AppData.ClampMin(view_.GetGameWidth(), 240 + view_.GetSideSoftWidth() * 2) - view_.GetSideSoftWidth() * 2, 21 * GameForm.MenuTime[1] / 3, 0, 25, 240, 21 * GameForm.MenuTime[1] / 3);

				g.SetColor(51, 26, 89);
				// Checks that the cursor index falls inside List before indexing it; an empty cell
				// shows no footer text.
				if(GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX){
					// Values up to 5 draw an icon from the sheet at x = 131 + 15*value and move
					// the name right to make room. Larger values show the name alone.
					if(GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] <= 5){
						g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 6 + 21, view_.GetGameHeight() - 17 + 13 - 14);
						g.DrawImage(GameForm.imgMain, view_.GetSideSoftWidth() + 8, view_.GetGameHeight() - 4 - 14 + 1, 131 + 15 * GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], 70, 15, 15);
					}else{
						g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 8 + 4, view_.GetGameHeight() - 17 + 13 - 14);
					}
					// The cost is drawn only when KentikuHiyou_ returns a positive value.
					if(GameForm.KentikuHiyou_(GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]) > 0){
						g.DrawString(YEN("両", GameForm.KentikuHiyou_(GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX])), view_.GetGameWidth() - view_.GetSideSoftWidth() - 8 - 4, view_.GetGameHeight() - 17 + 13 - 14, 4);
					}
				}
				g.SetOrigin(ox, oy);

				g.SetColor(172, 177, 25);
				// Draws the scrollbar track, 48*3+13 = 157 px tall, to the right of the grid.
				g.FillRect(mmx + (mw * 2 + 13), mmy - 24 + 46 + 1, 5, mh * 3 + 13);
				g.SetColor(121, 78, 0);
				g.FillRect(mmx + (mw * 2 + 13), mmy - 24 + 46 + 1, 4, mh * 3 + 13);
				g.SetColor(2, 4, 0);
				g.FillRect(mmx + (mw * 2 + 13) + 3, mmy - 24 + 46 + 1, 1, mh * 3 + 13);
				g.SetColor(36, 18, 0);
				g.FillRect(mmx + (mw * 2 + 13), mmy - 24 + 46 + 2, 3, 1);
				g.FillRect(mmx + (mw * 2 + 13) + 1, mmy - 24 + 46 + 2, 1, mh * 3 + 11);
				g.FillRect(mmx + (mw * 2 + 13), mmy - 24 + 46 + 1 + (mh * 3 + 11), 3, 1);

				g.SetColor(150, 71, 0);
				// The thumb splits the 155 px inner track into FormPageMax+1 equal parts. With
				// FormPageMax 2, the thumb is 51 px tall and sits 51 px down on page 1. The +1
				// keeps the divisor at least 1 when there is nothing to scroll.
				g.FillRect(mmx + (mw * 2 + 13), mmy - 24 + 46 + 2 + GameForm.FormPageNow * (mh * 3 + 11) / (GameForm.FormPageMax + 1), 3, (mh * 3 + 11) / (GameForm.FormPageMax + 1));
				g.SetColor(211, 86, 0);
				g.FillRect(mmx + (mw * 2 + 13) + 1, mmy - 24 + 46 + 2 + GameForm.FormPageNow * (mh * 3 + 11) / (GameForm.FormPageMax + 1) + 1, 1, (mh * 3 + 11) / (GameForm.FormPageMax + 1) - 2);

				// Syncs scrollValue_ and select_ with the page and cursor whenever the page or the
				// cursor row has changed.
				if(GameForm.StatusY != (select_ - scrollValue_ * 2) / 2 || GameForm.FormPageNow != scrollValue_){
					scrollValue_ = GameForm.FormPageNow;
					select_ = GameForm.StatusY * 2 + scrollValue_ * 2 + GameForm.StatusX;
				}
				GameView.AddTouch(g, TYPE_SAVE_MENU, mmx + (mw * 2 + 13), mmy - 24 + 46 + 1, 5, mh * 3 + 13, 4 << 16, TouchOption.Create(GameForm.FormPageMax + 3, 3, 2 << 16).Flag(2));
				// FormY 0 puts the cursor on the tab row; any other value puts it on the grid cell
				// at StatusX, StatusY.
				if(GameForm.FormY == 0){
					g.DrawImage(GameForm.imgMain, mmx + 2 + 40 + 45 * GameForm.FormX + (GameForm.KeyAnimeT / 5) % 3, mmy - 24 + 20 + 14, 66, 0, 16, 10);
				}else{
					g.DrawImage(GameForm.imgMain, mmx - 64 + 122 + 65 * GameForm.StatusX + (GameForm.KeyAnimeT / 5) % 3, mmy - 24 + 80 + (mh + 4) * GameForm.StatusY, 66, 0, 16, 10);
				}
			}
			// Research list: six rows of 16 px. Here scrolling moves one row at a time, so row i1
			// shows List[FormY + i1].
			if(GameForm.ModeForm == 3){
				GameForm.DrawWindow(g, 220, 170, 11, LT("めやす箱") + " " + (GameForm.FormX + 1) + "/2");
				GameForm.DrawBox(g, 17, 85, 219, 195);
				GameView.AddTouch(g, 1, 24 - (GameForm.KeyAnimeT / 4) % 3, 53, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 214 + (GameForm.KeyAnimeT / 4) % 3, 53, apdat_.resCom_.seb[0], 1, 18);

				// Same sync as the grid, but with one item per step: select_ = StatusY + FormY.
				if(GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_){
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 107, 4 << 16, TouchOption.Create(GameForm.ListMax, 6, 2 << 16).Flag(4));

				g.SetColor(90, 50, 30);
				if(GameForm.FormX == 0){
					g.DrawString(LF("11,-2,+1"), "研究できる建物", 28, 70);
					g.DrawString(LF("11,-2,+1"), "費用", 212, 70, 4);
				}else{
					g.DrawString(LF("11,-2,+1"), "必要ﾎﾟｲﾝﾄ", 28, 70);
					for(int i = 0; i < 4; i++){
						g.DrawImage(GameForm.imgDataIcon, 110 + i * 28, 69, 16 * i, 17, 16, 15);
					}
				}
				// KenkyuNoTime counts down once per call. gt = 15-(40-t)*5 slides the message up
				// into the clip band at y 196–211: t=40 gives 15 (hidden), t=38 gives 5, and t<=37
				// gives 0.
				if(GameForm.KenkyuNoTime > 0){
					GameForm.KenkyuNoTime--;
					g.SetColor(255, 30, 30);
					g.SetClip(0, 196, 240, 15);
					int gt = 15 - (40 - GameForm.KenkyuNoTime) * 5;
					if(gt < 0){
						gt = 0;
					}
					// A building already being researched shows the blue notice whatever
					// KenkyuNoIndex holds.
					if(GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + GameForm.StatusY]] > 0){
						g.SetColor(30, 30, 255);
						g.DrawString("現在研究を進めています", 120, 210 + gt - 14, 2);
					}else{
						// Indices 0–3 name the missing point type, 4 is for funds and 5 is for
						// research already running; other values print nothing.
						if(GameForm.KenkyuNoIndex < 4){
							g.DrawString(LT("<0>ポイントが足りません", GameForm.KenkyuName[GameForm.KenkyuNoIndex]), 112, 210 + gt - 14, 2);
						}else if(GameForm.KenkyuNoIndex == 4){
							g.DrawString("研究資金が足りません", 112, 210 + gt - 14, 2);
						}else if(GameForm.KenkyuNoIndex == 5){
							g.DrawString("既に研究中です", 112, 210 + gt - 14, 2);
						}
					}
					g.ClearClip();
					g.DrawImage(GameForm.imgDataIcon, 192, 186, 0, 59, 15, 27);
				}else if(GameForm.FormX == 0){
					if(GameForm.FormY + GameForm.StatusY < GameForm.ListMax){
						// The last failing check wins. Funds are checked first here, so any point
						// shortfall overrides them in the footer.
						int rs = -1;
						if(GameForm.Shikin < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + GameForm.StatusY], 4)){
							rs = 4;
						}
						for(int i = 0; i < 4; i++){
							if(GameForm.KenkyuPoint[i] < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + GameForm.StatusY], i)){
								rs = i;
							}
						}
						if(GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + GameForm.StatusY]] > 0){
							g.SetColor(30, 30, 255);
							g.DrawString("現在研究を進めています", 120, 198, 2);
						}else if(rs >= 0 && rs <= 3){
							g.SetColor(255, 30, 30);
							g.DrawString("研究ポイントが不足", 120, 198, 2);
						}else if(rs == 4){
							g.SetColor(255, 30, 30);
							g.DrawString("研究資金が足りません", 120, 198, 2);
						}else{
							g.SetColor(30, 30, 30);
							g.DrawString("決定で研究します", 120, 198, 2);
						}
					}
				}else{
					g.DrawString(LF("11,-2,+1"), "所有ﾎﾟｲﾝﾄ", 28, 198);
					for(int i = 0; i < 4; i++){
						GameForm.DrawYen(g, 128 + i * 28 - 2, 199, GameForm.KenkyuPoint[i], 0, 1);
					}
				}

				g.SetColor(255, 177, 159);
				// The highlight bar and the bobbing cursor follow StatusY at 16 px per row.
				g.FillRect(24, 106 + 16 * GameForm.StatusY - 13, 189, 14);
				g.DrawImage(GameForm.imgMain, 213 - (GameForm.KeyAnimeT / 5) % 3, 106 + 16 * GameForm.StatusY - 13 + 2, 66, 0, 16, 10);
				for(int i1 = 0; i1 < 6; i1++){
					// Rows past the end of List draw nothing and register no touch.
					if(GameForm.FormY + i1 < GameForm.ListMax){
						GameView.AddTouch(g, TYPE_TEST2, 24, 106 + 16 * i1 - 13 - 1, 189, 16, 2 << 16 | scrollValue_ + i1, TouchOption.Create().Margin(20, 20, 0, 0));
						int rs = -1;
						// The order is reversed from the footer check, so a funds shortfall sets
						// rs last. Either kind still makes the row red.
						for(int i = 0; i < 4; i++){
							if(GameForm.KenkyuPoint[i] < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i1], i)){
								rs = i;
							}
						}
						if(GameForm.Shikin < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i1], 4)){
							rs = 4;
						}
						if(GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i1]] > 0){
							g.SetColor(30, 30, 255);
						}else if(rs < 0){
							g.SetColor(30, 30, 30);
						}else{
							g.SetColor(255, 30, 30);
						}
						g.DrawString(LF("11,-2,+1"), GameForm.KentikuName[GameForm.List[GameForm.FormY + i1]], 28, 106 + 16 * i1 - 14);
						if(GameForm.FormX == 0){
							if(GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i1]] > 0){
								g.SetColor(30, 30, 255);
							}else{
								g.SetColor(30, 30, 30);
							}
							// Tab 0 shows the level, then either the research progress in percent
							// or the funds cost.
							g.DrawString(LF("11,,+1"), LT("Lv.<0>", GameForm.KentikuLevel[GameForm.List[GameForm.FormY + i1]]), 120, 106 + 16 * i1 - 14);
							if(GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i1]] > 0){
								g.SetColor(30, 30, 255);
								g.DrawString(LF("11,,+1"), LT("研究中 <0>%", GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i1]] * 100 / GameForm.KentikuMaxKenkyu), 210, 106 + 16 * i1 - 14, 4);
							}else{
								g.SetColor(30, 30, 30);
								g.DrawString(LF("11,,+1"), YEN("両", GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i1], 4)), 210, 106 + 16 * i1 - 14, 4);
							}
						}else{
							// Tab 1 shows one column per point type, 28 px apart, and skips types
							// whose cost is 0 or less. The extra argument 2 is passed when the
							// player's points fall short of that cost.
							for(int i = 0; i < 4; i++){
								if(GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i1], i) > 0){
									if(GameForm.KenkyuPoint[i] >= GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i1], i)){
										GameForm.DrawYen(g, 128 + i * 28 - 2, 106 + 16 * i1 - 11, GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i1], i), 0, 1);
									}else{
										GameForm.DrawYen(g, 128 + i * 28 - 2, 106 + 16 * i1 - 11, GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i1], i), 0, 1, 2);
									}
								}
							}
						}
					}
				}
			}
			if(GameForm.ModeForm == 6){
				string[] cs = new string[]{"セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了"};
				// Keeps the popup on screen. Five items need 3+5*26 = 133 px, so with a game
				// height of 200 and TSubMenuY 79, 79+133 = 212 > 200 and Y becomes 67.
				if(TSubMenuY + (3 + cs.Length * 26) > view_.GetGameHeight()){
					TSubMenuY = view_.GetGameHeight() - (3 + cs.Length * 26);
				}
				DrawMenu(g, cs, TSubMenuX, TSubMenuY, GameForm.StatusY);
			}
		}
	}
}
