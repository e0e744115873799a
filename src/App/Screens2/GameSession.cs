/*
 * Holds one table and its settings for a host game screen, and drives it through setup, timed
 * updates and drawing. The constructor creates settings but no table; ConfigureTable fills those
 * settings, and StartNewTable builds a table from them. AdvanceTimer adds the screen's NY to the
 * elapsed time and calls StartGame to rebuild the table when table.A(elapsed, 0) returns 0.
 * RenderTable and DrawTable draw the table. After ReleaseTable clears both fields, ConfigureTable
 * and StartNewTable log and return false.
 */
namespace App.Screens2 { using System; public class GameSession { private App.Screens.GameScreen screen; private global::Core.Table table; private global::Core.Table.TableSettings tableSettings; private Microsoft.Xna.Framework.Vector3 clearColour; private float elapsed;
private int qualityPercent;
/// <summary>
/// Returns true only when a table exists and its A() returns true; a null table gives false.
/// </summary>
public bool IsTableReady() { if (table != null) { if (table.A()) { return true; } } return false; }
/// <summary>
/// Logs through Log.h when no table exists but still returns null, so callers must check the
/// result.
/// </summary>
public global::Core.Table GetTable() { if (table == null) { global::Core.Log.h(null); } return table; }
public global::Core.Table.TableSettings GetTableSettings() { if (tableSettings == null) { global::Core.Log.h(null); } return tableSettings; }
public GameSession(App.Screens.GameScreen host) { screen = host; table = null; tableSettings = new global::Core.Table.TableSettings(); clearColour = new Microsoft.Xna.Framework.Vector3(0.23538f, 0.344663f, 0.319444f); elapsed = 0f; qualityPercent = 0; }
~GameSession() { this.ReleaseTable(); }
public void ReleaseTable() { table = null; tableSettings = null; }
/// <summary>
/// The background pile is kept only if it is non-null and its g() returns true; otherwise the
/// setting is set to null. The quality is stored for StartNewTable.
/// </summary>
public bool ConfigureTable(int quality, float scale, global::Core.CardPile background) { if (tableSettings == null) { global::Core.Log.h(null); return false; } qualityPercent = quality; if (background != null) { if (background.g()) { tableSettings.avz = background; } else { tableSettings.avz = null; } } else { tableSettings.avz = null; } tableSettings.avZ = 1;
// A positive quality maps to half its value, rounded down with integer division and raised to at
// least 1: 30 gives 15 and 1 gives 1. There is no upper clamp, so 200 gives 100. A quality of zero
// or less uses 50. A positive scale multiplies both factors, so scale 2 gives 2.829688; any other
// scale leaves them at 1.414844.
if (quality > 0) { tableSettings.avY = (50 * quality) / 100; if (tableSettings.avY < 1) { tableSettings.avY = 1; } tableSettings.avy = 0 / 100; } else { tableSettings.avY = 50; tableSettings.avy = 0; } if (scale > 0f) { tableSettings.aWc = 1.414844f * scale; tableSettings.aWD = 1.414844f * scale; } else { tableSettings.aWc = 1.414844f; tableSettings.aWD = 1.414844f; } tableSettings.aWA = true; tableSettings.aWa = false; tableSettings.aWB = 0; tableSettings.aWw = false; tableSettings.aWW = false; tableSettings.aWb = 16; tableSettings.aWC = 0f; tableSettings.aWj = 0f; tableSettings.aWK = 0.536458f; tableSettings.aWk = 0.229167f; tableSettings.aWL = 0.677083f; tableSettings.aWl = 3;
tableSettings.aWM = 1.287117f; tableSettings.aWm = -0.5f; tableSettings.aWN = 0.5f; tableSettings.aWn = 360f; tableSettings.aWE = 2.5625f; tableSettings.aWe = true; tableSettings.aWf = -0.958549f; tableSettings.aWG = -0.502591f; tableSettings.aWF = new Engine.BVector3d(true, true, true); tableSettings.aWg = new Engine.ColourRGB(0.293388f, 0.289256f, 0.293388f); tableSettings.aWH = new Engine.ColourRGB(0f, 0f, 0f); tableSettings.aWh = new Engine.ColourRGB(0.115702f, 0.115702f, 0.115702f);
tableSettings.aWI = new Engine.ColourRGB(0f, 0f, 0f); tableSettings.aWi = true; tableSettings.aWJ = false; tableSettings.aWO = new Microsoft.Xna.Framework.Vector3(0f, 0f, 0f); tableSettings.aWQ.auF.auE = 0f; tableSettings.aWQ.auF.aue = 0f; tableSettings.aWQ.auf.auE = 0f; tableSettings.aWQ.auf.aue = 0f; tableSettings.aWQ.auG.auE = 0f; tableSettings.aWQ.auG.aue = 0f; tableSettings.aWP.auF.auE = 0f; tableSettings.aWP.auF.aue = 0f; tableSettings.aWP.auf.auE = 0f;
tableSettings.aWP.auf.aue = 0f; tableSettings.aWP.auG.auE = 0f; tableSettings.aWP.auG.aue = 0f; tableSettings.aWR.auF.auE = 0f; tableSettings.aWR.auF.aue = 0f; tableSettings.aWR.auf.auE = 0f; tableSettings.aWR.auf.aue = 0f; tableSettings.aWR.auG.auE = 0f; tableSettings.aWR.auG.aue = 0f; tableSettings.aWT.auF.auE = 0f; tableSettings.aWT.auF.aue = 0f; tableSettings.aWT.auf.auE = 0f; tableSettings.aWT.auf.aue = 0f; tableSettings.aWT.auG.auE = -6.283185f;
tableSettings.aWT.auG.aue = 6.283185f; tableSettings.aWS.auF.auE = 0f; tableSettings.aWS.auF.aue = 0f; tableSettings.aWS.auf.auE = 0f; tableSettings.aWS.auf.aue = 0f; tableSettings.aWS.auG.auE = -6.283185f; tableSettings.aWS.auG.aue = 6.283185f; tableSettings.aWU = new sbyte[3]; tableSettings.aWu.auF.auE = 3.930636f; tableSettings.aWu.auf.auE = 3.98844f; tableSettings.aWu.auG.auE = 3.930636f; tableSettings.aWV.auF.auE = 1.763006f; tableSettings.aWV.auf.auE = 1.676301f; tableSettings.aWV.auG.auE = 1.589595f; return true; }
/// <summary>
/// If a table exists and replace is false, logs and returns false and keeps the old table.
/// Otherwise the old table is dropped before the new one is set up. If setup fails, the new table
/// stays in the field and false is returned. The detail follows the same quality rule as
/// ConfigureTable. Animating seeds the table at 0.1 and sets elapsed to match.
/// </summary>
public bool StartNewTable(bool animate, bool replace) { if (tableSettings == null) { global::Core.Log.h(null); return false; } if (table != null) { if (!replace) { global::Core.Log.e(global::Resources.StringTable.Ur()); return false; } } table = null; table = new global::Core.Table(screen); if (qualityPercent > 0) { int detail = (50 * qualityPercent) / 100; if (detail < 1) { detail = 1; } if (!table.A(detail, tableSettings, true)) { return false; } } else { if (!table.A(50, tableSettings, true)) { return false; } } if (animate) { table.A(0.1f, 1); elapsed = 0.1f; } return true; }
public void StartGame() { this.StartNewTable(true, true); }
/// <summary>
/// When table.A returns 0 at the current time, the table is rebuilt with animation, which resets
/// elapsed to 0.1.
/// </summary>
public void AdvanceTimer(bool unused) { if (table == null || !table.A()) { global::Core.Log.h(null); return; } elapsed += screen.NY; if (table.A(elapsed, 0) == 0) { this.StartGame(); return; } }
/// <summary>
/// Each screen call is paired around table.e(): F(true) with ak() when pushState is set, and aN()
/// with an() when beginScene is set. The clear colour is used only inside a begun scene.
/// </summary>
public void RenderTable(bool beginScene, bool pushState, bool unused, bool useClearColour) { if (table == null || !table.A()) { global::Core.Log.h(null); return; } if (pushState) { screen.No.F(true); } if (beginScene) { screen.No.aN(); if (useClearColour) { screen.No.C(ref clearColour); } else { screen.No.aO(); } } table.e(); if (beginScene) { screen.No.an(); } if (pushState) { screen.No.ak(); } }
/// <summary>
/// Checks only for a null table, not the A() readiness test that RenderTable uses.
/// </summary>
public void DrawTable() { if (table == null) { global::Core.Log.h(null); return; } table.a(true); } } }
