/*
 * Builds a fixed catalogue of 125 LayoutGroup records in pileList. Each record has a Heading and a
 * Subheading taken from StringTable and an ordered Entries list of LayoutSlot objects. Every slot
 * is constructed from a StringTable string, an integer and a second StringTable string, then gets
 * a Lines array of more StringTable strings through an object initializer. BuildGameDescriptions
 * refuses to run when pileList already holds anything, so it must be the call that first fills the
 * list. After the last group is appended it compares the count with MaxGameCount and reports
 * success only on a match, so the number of Add calls and that constant must change together.
 */
using System.Collections.Generic;

using Core;
using Resources;
namespace Solitaire.Core
{
	public partial class GameCore
	{
		/// <summary>
		/// Returns true only when pileList started empty and ends with exactly MaxGameCount groups.
		/// Groups are appended strictly in source order, so a group's position in pileList equals
		/// the number of Add calls before it, counting from zero. Inserting a group in the middle
		/// shifts the index of every later group by one. Nothing is rolled back: whatever was
		/// appended stays in pileList on both return paths.
		/// </summary>
		private bool BuildGameDescriptions()
		{
			// Guard against a second build. Appending onto a list that already has entries would
			// place a full second copy of the table after the existing groups, and the final count
			// check would then fail. For example, after a successful first call Count is 125, this
			// test is true, and the method returns false without adding anything.
			if (this.pileList.Count > 0)
			{
				// The global:: prefix is needed here because inside namespace Solitaire.Core a
				// bare Core would resolve to Solitaire.Core rather than to the top-level Core
				// namespace imported above. On this path a null entry is passed to
				// global::Core.Log.a.
				global::Core.Log.a((global::Core.Log.LogEntry)null);
				// Early exit leaves pileList exactly as it was, so the caller gets false and the
				// groups from the earlier build stay in place unchanged.
				return false;
			}
			// Index 0: one slot whose second argument is 0, with a one-element Lines array. Its
			// Subheading call aGN appears again only at index 105, and the first slot there
			// repeats this slot's arguments and Lines exactly.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aGm(),
				Subheading = StringTable.aGN(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGn(), 0, StringTable.aGO())
					{
						// Lines is assigned by the object initializer after the LayoutSlot
						// constructor has returned, so the constructor never sees these strings.
						// Every slot in the method gets its own newly allocated array, even where
						// the StringTable calls are the same.
						Lines = new string[] { StringTable.aGo() }
					}
				}
			});
			// Index 1: three slots whose second arguments are 0, 4 and 0. Its subheading call aGp
			// is used by no other group.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aGP(),
				Subheading = StringTable.aGp(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGQ(), 0, StringTable.aGq())
					{
						// The aGR line appears in no other slot. The second slot of this group is
						// the only one that passes aGS together with a count of 4.
						Lines = new string[] { StringTable.aGR() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 4, StringTable.aGS())
					{
						Lines = new string[] { StringTable.aGs() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aGU() }
					}
				}
			});
			// Index 2: four slots with counts 4, 7, 0 and 7. Index 3 matches it except for the
			// heading and the first and last Lines entries of the second slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aGu(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						// The aGW-then-aGw pair also makes up the first slot's Lines at indices 3,
						// 20 and 71, always in this order.
						Lines = new string[] { StringTable.aGW(), StringTable.aGw() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.aGY() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aGy() }
					},
					new GameCore.LayoutSlot(StringTable.aGZ(), 7, StringTable.aGz())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 3: same slot arguments as index 2, with identical first, third and fourth
			// slots. Only the second slot's Lines differ: they take agB and agb in place of aGX
			// and aGY and keep aGx in the middle.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aga(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aGW(), StringTable.aGw() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agB(), StringTable.aGx(), StringTable.agb() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aGy() }
					},
					new GameCore.LayoutSlot(StringTable.aGZ(), 7, StringTable.aGz())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 4: four slots with counts 8, 6, 8 and 0. Entries keeps insertion order, so the
			// aGZ slot sits at position 1 here, while at indices 2, 3, 17 and 71 it is the last
			// entry.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agC(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						// agD also opens the first slot at indices 27, 28, 29, 30 and 119. Most
						// other aGv slots start with agH instead.
						Lines = new string[] { StringTable.agD() }
					},
					new GameCore.LayoutSlot(StringTable.aGZ(), 6, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agA() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.agd())
					{
						Lines = new string[] { StringTable.agE(), StringTable.age(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agf())
					{
						Lines = new string[] { StringTable.agG() }
					}
				}
			});
			// Index 5: slots with counts 8, 7, 0 and 0. Index 15 matches it slot for slot, except
			// that its second slot's Lines begin with ago instead of aGX.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agg(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.agi() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 6: slots with counts 4, 7, 0 and 0. Index 7 keeps all four slots and only
			// lengthens the third slot's Lines from one entry to three. Index 83 copies just the
			// first two slots.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agK(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						// agH is the most frequent first line for aGv slots across the table. Each
						// group still allocates a separate array for it.
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agL(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.agi() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 7: identical to index 6 apart from the heading and the third slot, whose Lines
			// grow to agi, agN and agn.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agm(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agL(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.agi(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 8: two slots, the second sized by the named constant CardsPerSuit rather than
			// a literal. Index 53 repeats both slots exactly but passes BaseCardId instead, so the
			// two groups differ only in heading and that one argument.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agO(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), CardsPerSuit, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.agP(), StringTable.agb(), StringTable.agp() }
					}
				}
			});
			// Index 9: five slots with counts 4, 4, 8, 0 and 0. The last two use Text29 as the
			// third argument and form the agS/agT pair, which recurs at indices 10, 46, 51, 79,
			// 80, 94 to 96, 100 to 104 and 118.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agQ(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 4, StringTable.aGq())
					{
						Lines = new string[] { StringTable.agR() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agr(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ags() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agt() }
					}
				}
			});
			// Index 10: five slots, of which only the first has a nonzero count (5). It is the
			// only slot built from agV. Subheading agu is shared with indices 51, 79, 80 and 118.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agU(),
				Subheading = StringTable.agu(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.agV(), 5, StringTable.agc())
					{
						// agv appears only in this slot. The three following Text29 slots each
						// carry a different single line.
						Lines = new string[] { StringTable.agv() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agW() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agw() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agX() }
					},
					new GameCore.LayoutSlot(StringTable.agx(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agY() }
					}
				}
			});
			// Index 11: two slots with counts 4 and 8. The second is the only slot built from agZ
			// (lower-case g), which is distinct from the aGZ slots elsewhere.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.agy(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.agZ(), 8, StringTable.agz())
					{
						Lines = new string[] { StringTable.ago(), StringTable.agP(), StringTable.agF() }
					}
				}
			});
			// Index 12: four slots. The third takes its count from acF rather than a literal, and
			// the other three pass 0. Subheading aHa is used only here.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHA(),
				Subheading = StringTable.aHa(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						// aHb also fills the aHB slots at indices 14, 30, 54, 81 and 115.
						Lines = new string[] { StringTable.aHb() }
					},
					new GameCore.LayoutSlot(StringTable.aHC(), 0, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHc(), StringTable.aHD() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), acF, StringTable.aHE())
					{
						Lines = new string[] { StringTable.aHe() }
					},
					new GameCore.LayoutSlot(StringTable.aHF(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHf() }
					}
				}
			});
			// Index 13: slots with counts 4, 6, 0 and 0. The aGT slot carries the three lines aHH,
			// agN and aHh.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHG(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 6, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHg(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 14: six slots that open with an aHB/Text29 slot of count 0 before the aGv
			// slot. Index 81 keeps the same six first arguments and counts in the same order, but
			// changes several Lines and swaps the third arguments of its aHj and aGT slots.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHI(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHb() }
					},
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHi(), StringTable.aGW() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 9, StringTable.agd())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agA(), StringTable.aHJ() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHK() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 15: same as index 5, except that the second slot's Lines start with ago.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHk(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.aGx(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.agi() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 16: three slots with counts 4, 7 and 0, ending in an aHl slot. Index 42 keeps
			// the same Lines throughout but gives the second slot count 6 and third argument ahu,
			// and gives the last slot ahV.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHL(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.age(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aHl(), 0, StringTable.agf())
					{
						Lines = new string[] { StringTable.aHM() }
					}
				}
			});
			// Index 17: four slots with counts 4, 8, 0 and 3. Its aHd slot passes a literal 8,
			// while the other aHd slots pass acF, 26, acf or 4.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHm(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						Lines = new string[] { StringTable.aHN() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.aHn(), StringTable.agb() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aHO())
					{
						Lines = new string[] { StringTable.aHo() }
					},
					new GameCore.LayoutSlot(StringTable.aGZ(), 3, StringTable.agd())
					{
						Lines = new string[] { StringTable.aHP() }
					}
				}
			});
			// Index 18: three slots with counts 8, 26 and 8. The literal 26 matches the count
			// index 67 passes to its aIV slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHp(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						// aHQ also opens the first slot at indices 24, 63 and 114, where agP
						// follows it.
						Lines = new string[] { StringTable.aHQ() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), 26, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHq(), StringTable.aHR() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 8, StringTable.agd())
					{
						Lines = new string[] { StringTable.aHr() }
					}
				}
			});
			// Index 19: three slots with counts 4, 4 and 0. Both the first and the second slot
			// carry two-line arrays.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHS(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						// aHs and aHT occur only in this array.
						Lines = new string[] { StringTable.aHs(), StringTable.aHT() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 4, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHt(), StringTable.aHK() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 20: six slots. Here the aGr slot comes fifth, after the aGT, agJ and aHj
			// slots, rather than second as in most four-slot groups. The group closes with an
			// aHB/Text29 slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHU(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aGW(), StringTable.aGw() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHu(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aHV())
					{
						Lines = new string[] { StringTable.agA() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 4, StringTable.aHO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHv() }
					}
				}
			});
			// Index 21: two slots with counts 4 and CardsPerSuit. The first slot and the second
			// slot's arguments equal those of index 8, but the Lines array here has three entries
			// instead of four.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHW(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), CardsPerSuit, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agP(), StringTable.agF() }
					}
				}
			});
			// Index 22: slots with counts 4, 7, 0 and 0. Index 23 is identical except that the
			// second slot's last line is agh instead of agl.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHw(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGq())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHX(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 23: as index 22, but agh closes the second slot's Lines. The same agl/agh
			// variation separates indices 36/37, 60/61 and 84/85.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHx(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGq())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHX(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 24: five slots with counts 8, 8, 8, 0 and 0. Indices 63 and 114 open with the
			// same first slot, and their agq slot takes the same count 8 and third argument agz.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aHY(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.aHQ(), StringTable.agP() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agE(), StringTable.aHR(), StringTable.aHy() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 8, StringTable.agz())
					{
						Lines = new string[] { StringTable.agR(), StringTable.aHZ() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHz() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahA() }
					}
				}
			});
			// Index 25: a single slot of count 0 with its own subheading ahB and slot label ahb.
			// ahb is also used as a third constructor argument at index 54.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aha(),
				Subheading = StringTable.ahB(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.ahb(), 0, StringTable.Text29())
					{
						// ahC appears only in this slot.
						Lines = new string[] { StringTable.ahC() }
					}
				}
			});
			// Index 26: slots with counts 8, 8, 0 and 0. The last slot uses agj and carries ahE
			// rather than the agA used by most agJ slots.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahc(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH(), StringTable.ahD() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.ahE() }
					}
				}
			});
			// Index 27: three slots. The second passes acl as its count and Text29 as its third
			// argument. acl also supplies counts at indices 30 and 119.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahe(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agI())
					{
						Lines = new string[] { StringTable.agD(), StringTable.ahF() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), acl, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahf(), StringTable.ahG() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aHV())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 28: four slots, of which only the first has a nonzero count (8). The ahH slot
			// appears only here and at index 29.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahg(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agD() }
					},
					new GameCore.LayoutSlot(StringTable.ahH(), 0, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ahh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHK() }
					}
				}
			});
			// Index 29: identical to index 28, except that the third slot ends with ahi instead of
			// aHh.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahI(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agD() }
					},
					new GameCore.LayoutSlot(StringTable.ahH(), 0, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ahh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.ahi() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHK() }
					}
				}
			});
			// Index 30: slots with counts 8, acl, 0 and 0. The first slot uses aGO as its third
			// argument, where most aGv slots use agc, aGt or agI.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahJ(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agD() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), acl, StringTable.agz())
					{
						Lines = new string[] { StringTable.agE(), StringTable.agA(), StringTable.agb() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agd())
					{
						Lines = new string[] { StringTable.ahj(), StringTable.ahK() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHb() }
					}
				}
			});
			// Index 31: three slots. The second is sized by FoundationCount, a constant also used
			// at indices 54, 66, 76, 98, 116 and 117.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahk(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), FoundationCount, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agb(), StringTable.ahE(), StringTable.agp() }
					},
					new GameCore.LayoutSlot(StringTable.ahL(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.ahl() }
					}
				}
			});
			// Index 32: two slots, both with Text29 as the third argument and no aGv slot.
			// Subheading ahm is shared only with index 33.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahM(),
				Subheading = StringTable.ahm(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), CardsPerSuit, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahN(), StringTable.ahn(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aHF(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHf() }
					}
				}
			});
			// Index 33: one slot sized by BaseCardId. Its Lines match index 32's first slot except
			// for the last entry, which is agh instead of agl.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahO(),
				Subheading = StringTable.ahm(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahN(), StringTable.ahn(), StringTable.agh() }
					}
				}
			});
			// Index 34: three slots with counts 8, 9 and 0. Index 35 keeps the first slot and the
			// count 9, and adds an agJ slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aho(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 9, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					}
				}
			});
			// Index 35: four slots with counts 8, 9, 0 and 0. Index 49 differs from it only in the
			// third slot's third argument and Lines.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahp(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 9, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHu(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 36: two slots. The first is sized by BaseCardId, and the second is aHB/Text29
			// with ahR. Subheading ahq is shared with indices 37, 90, 93 to 96 and 103.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahQ(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 37: same as index 36 apart from the heading and agh closing the first slot's
			// Lines.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahr(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 38: two slots with counts 8 and BaseCardId. The second slot's Lines are aGX,
			// agL and agl.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahS(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agL(), StringTable.agl() }
					}
				}
			});
			// Index 39: three slots with counts 4, 7 and 0, ending in an aGT slot with the single
			// line ahP.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahs(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHg(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					}
				}
			});
			// Index 40: four slots with counts 4, 8, 8 and 0. The agq slot comes second, and the
			// group closes with aHB/Text29 rather than the agS/agT pair of index 9.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahT(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 8, StringTable.agd())
					{
						Lines = new string[] { StringTable.agR() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agr(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ags() }
					}
				}
			});
			// Index 41: two slots. The second is an aHd slot sized by acf, and its four-line array
			// ends in aht, which appears nowhere else.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.afU(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), acf, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agP(), StringTable.aHn(), StringTable.aht() }
					}
				}
			});
			// Index 42: three slots. See index 16 for how this one differs.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahU(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 6, StringTable.ahu())
					{
						Lines = new string[] { StringTable.ago(), StringTable.age(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aHl(), 0, StringTable.ahV())
					{
						Lines = new string[] { StringTable.aHM() }
					}
				}
			});
			// Index 43: slots with counts 8, 8, 0 and 0. The second slot's Lines are agk, age and
			// agF.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahv(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.age(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 44: slots with counts 8, BaseCardId, 0 and 0. Index 45 drops age from the
			// second slot. Index 109 starts that slot with aGX instead of agk. Index 121 passes
			// CardsPerSuit instead of BaseCardId. All other slots match.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahW(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.age(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 45: as index 44, but the second slot has a two-entry array. Index 72 keeps
			// this shape but opens that array with aGX.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahw(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 46: only the agS/agT pair, both with count 0 and Text29, under its own
			// subheading ahx.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahX(),
				Subheading = StringTable.ahx(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						// ahY appears only here. The agT slot's ahy recurs at indices 51, 79, 80
						// and 118.
						Lines = new string[] { StringTable.ahY() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahy() }
					}
				}
			});
			// Index 47: four slots with counts 4, 4, 8 and 0. Index 111 has the same slot order
			// but passes count 3 to its agq slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahZ(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 4, StringTable.aGq())
					{
						Lines = new string[] { StringTable.agR() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agr(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ags() }
					}
				}
			});
			// Index 48: two slots, both with count 0. Subheading aIA appears only here.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ahz(),
				Subheading = StringTable.aIA(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGn(), 0, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aIa() }
					},
					new GameCore.LayoutSlot(StringTable.ahL(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aIB(), StringTable.ahK() }
					}
				}
			});
			// Index 49: see index 35.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIb(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 9, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 50: three slots with counts 8, 8 and 0. The first slot's Lines add aIc after
			// agH.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIC(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH(), StringTable.aIc() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aGU() }
					}
				}
			});
			// Index 51: five slots, all with count 0. The aId slot comes first, as it also does at
			// indices 79, 80 and 118.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aID(),
				Subheading = StringTable.agu(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aId(), 0, StringTable.Text29())
					{
						// aIE is also the line of the aId slot in each of those later groups.
						Lines = new string[] { StringTable.aIE() }
					},
					new GameCore.LayoutSlot(StringTable.aGn(), 0, StringTable.agd())
					{
						Lines = new string[] { StringTable.aIe() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agw() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahy() }
					},
					new GameCore.LayoutSlot(StringTable.aHF(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aIF() }
					}
				}
			});
			// Index 52: three slots with counts 0, 7 and 0. Subheading aIG is shared only with
			// index 115.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIf(),
				Subheading = StringTable.aIG(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGQ(), 0, StringTable.agd())
					{
						Lines = new string[] { StringTable.aHD(), StringTable.aHb() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.agc())
					{
						Lines = new string[] { StringTable.aIg() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aHO())
					{
						Lines = new string[] { StringTable.aIH() }
					}
				}
			});
			// Index 53: see index 8. Only BaseCardId in place of CardsPerSuit separates the two.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIh(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.agP(), StringTable.agb(), StringTable.agp() }
					}
				}
			});
			// Index 54: three slots. The aGv slot comes second, is sized by FoundationCount, and
			// takes ahb as its third argument.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aII(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHb() }
					},
					new GameCore.LayoutSlot(StringTable.aGv(), FoundationCount, StringTable.ahb())
					{
						Lines = new string[] { StringTable.aIi() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.agf())
					{
						Lines = new string[] { StringTable.ago(), StringTable.aIJ(), StringTable.agF() }
					}
				}
			});
			// Index 55: slots with counts 8, 9, 0 and 0. The second slot's Lines end with aIK,
			// which appears only here.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIj(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 9, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agl(), StringTable.aIK() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.ahK() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 56: three slots. The aHd slot is sized by acf, as at indices 41, 62, 89 and
			// 112.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIk(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), acf, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agE(), StringTable.agP(), StringTable.aHn(), StringTable.aIL() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aHV())
					{
						Lines = new string[] { StringTable.aIl(), StringTable.ahi() }
					}
				}
			});
			// Index 57: slots with counts 8, 7, 0 and 0. Index 120 keeps the first, second and
			// fourth slots but changes the third slot's argument to agI and extends its Lines.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIM(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aGx(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agf())
					{
						Lines = new string[] { StringTable.agi() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 58: three slots with counts 8, 8 and 0. The first slot's Lines hold aHN
			// instead of agH.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.dn(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.aHN() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHD(), StringTable.agA(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aIm() }
					}
				}
			});
			// Index 59: four slots with counts 8, 8, 8 and 0. The third slot is the only one built
			// from aIn.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIN(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agA(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aIn(), 8, StringTable.aHO())
					{
						Lines = new string[] { StringTable.aHZ() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aHV())
					{
						Lines = new string[] { StringTable.aIO() }
					}
				}
			});
			// Index 60: slots with counts 4, 7, 0 and 0. Index 61 differs only in agh closing the
			// second slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIo(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHg(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHu(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 61: as index 60, except for agh.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIP(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHg(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHu(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 62: three slots. Index 112 repeats them and only appends aJV to the last
			// slot's Lines.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIp(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), acf, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agP(), StringTable.aHn(), StringTable.agb() }
					},
					new GameCore.LayoutSlot(StringTable.ahL(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aIQ(), StringTable.ahi() }
					}
				}
			});
			// Index 63: five slots, the second an aIR slot of count 6. Index 114 repeats the
			// group, except that this slot uses aGr and the aGT slot takes Text29 instead of aGS.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIq(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.aHQ(), StringTable.agP() }
					},
					new GameCore.LayoutSlot(StringTable.aIR(), 6, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHq(), StringTable.aHR(), StringTable.aHy() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 8, StringTable.agz())
					{
						Lines = new string[] { StringTable.agR(), StringTable.aIr() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGS())
					{
						Lines = new string[] { StringTable.aHz(), StringTable.ahl(), StringTable.ahi() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahA() }
					}
				}
			});
			// Index 64: slots with counts 4, 7, 0 and 0. Index 65 only lengthens the third slot's
			// Lines to aHH, agN and agn.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIS(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 65: as index 64, but with a three-line third slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIs(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 66: two slots with counts 4 and FoundationCount. The second slot holds two
			// lines, aGX and aIt.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIT(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), FoundationCount, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aIt() }
					}
				}
			});
			// Index 67: two slots, the aIV slot passing 26. Index 68 is the same except that it
			// passes 52 and its aHB slot shows aIX instead of aIW. Subheading aIu is used only by
			// these two groups.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIU(),
				Subheading = StringTable.aIu(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aIV(), 26, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aIv() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aIW() }
					}
				}
			});
			// Index 68: the aIV count is 52, twice the 26 at index 67.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIw(),
				Subheading = StringTable.aIu(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aIV(), 52, StringTable.aGO())
					{
						// Same single line as the aIV slot at index 67. Only the count differs
						// between the two slots.
						Lines = new string[] { StringTable.aIv() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aIX() }
					}
				}
			});
			// Index 69: four slots with counts 8, 8, 0 and 0, ending in an aHj slot with aIY.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIx(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.aIY() }
					}
				}
			});
			// Index 70: two slots with count 0. Subheading aIZ occurs only here.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aIy(),
				Subheading = StringTable.aIZ(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGn(), 0, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aIz() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aiA() }
					}
				}
			});
			// Index 71: four slots with counts 8, 8, 0 and 3. The aGr slot takes Text29 as its
			// third argument, and the aGZ slot passes 3, as at index 17.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aia(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.aGW(), StringTable.aGw() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHZ(), StringTable.aiB() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aib() }
					},
					new GameCore.LayoutSlot(StringTable.aGZ(), 3, StringTable.agf())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 72: see index 45.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiC(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 73: four slots with counts 4, 4, 0 and 0. Index 74 repeats every slot argument
			// and Lines array, so the two groups differ only in their Heading.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aic(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aiD() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), 4, StringTable.agf())
					{
						Lines = new string[] { StringTable.aHK() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.aHK() }
					}
				}
			});
			// Index 74: identical to index 73 apart from the heading call aid.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aid(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aiD() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), 4, StringTable.agf())
					{
						Lines = new string[] { StringTable.aHK() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.aHK() }
					}
				}
			});
			// Index 75: four slots with counts 4, 7, 7 and 0. The agq and aGr slots both pass 7
			// but take the third arguments aiF and aif, which appear nowhere else.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiE(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.aie() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 7, StringTable.aiF())
					{
						Lines = new string[] { StringTable.agR() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aif())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aGY() }
					},
					new GameCore.LayoutSlot(StringTable.aHF(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHf() }
					}
				}
			});
			// Index 76: three slots. Its second slot is sized by FoundationCount like index 31's,
			// but with a different second line, and the ahL slot adds ahi.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiG(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agI())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), FoundationCount, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aig(), StringTable.agb(), StringTable.agp() }
					},
					new GameCore.LayoutSlot(StringTable.ahL(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.ahl(), StringTable.ahi() }
					}
				}
			});
			// Index 77: three slots led by an aIR slot of count 25. Index 78 changes only that
			// slot's line from aiI to aik. Subheading aih belongs only to these two groups.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiH(),
				Subheading = StringTable.aih(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aIR(), 25, StringTable.aGO())
					{
						// aiI occurs only here, and the matching slot at index 78 holds aik.
						Lines = new string[] { StringTable.aiI() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.aii() }
					},
					new GameCore.LayoutSlot(StringTable.aiJ(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aij() }
					}
				}
			});
			// Index 78: as index 77, but with aik.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiK(),
				Subheading = StringTable.aih(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aIR(), 25, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aik() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.aii() }
					},
					new GameCore.LayoutSlot(StringTable.aiJ(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aij() }
					}
				}
			});
			// Index 79: five slots with count 0. Index 80 drops aIe from the front of the aGT
			// slot's Lines and is otherwise identical.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiL(),
				Subheading = StringTable.agu(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aId(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aIE() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aIe(), StringTable.ail(), StringTable.ahi() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.aIe() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agw() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahy() }
					}
				}
			});
			// Index 80: as index 79, but with a two-line aGT slot.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiM(),
				Subheading = StringTable.agu(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aId(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aIE() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ail(), StringTable.ahi() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.aIe() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agw() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahy() }
					}
				}
			});
			// Index 81: see index 14. The aGr slot's Lines here have four entries.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aim(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHb() }
					},
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHi(), StringTable.aiN() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 9, StringTable.agd())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.ain(), StringTable.agA(), StringTable.aiO() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHK() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 82: four slots with counts 8, BaseCardId, 0 and 0, ending in aHB/Text29.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aio(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.aiP() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aip() }
					}
				}
			});
			// Index 83: two slots with counts 4 and 7, equal to the first two slots of index 6.
			// Index 124 changes only agk to aGX.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiQ(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agL(), StringTable.agl() }
					}
				}
			});
			// Index 84: three slots with counts 7, 0 and 0 under subheading aiR. Index 86 repeats
			// it exactly apart from the heading, and index 110 only swaps air for aJT.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiq(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.air(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 85: as index 84, but with agh. Indices 87 and 122 repeat it exactly apart from
			// the heading.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiS(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.air(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 86: the same slots as index 84.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ais(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.air(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 87: the same slots as index 85.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiT(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.air(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 88: four slots with counts 4, 4, BaseCardId and 0. The first slot takes aGS as
			// its third argument and the agq slot takes aiU.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ait(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGS())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 4, StringTable.aiU())
					{
						Lines = new string[] { StringTable.agR() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agr(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ags() }
					}
				}
			});
			// Index 89: two slots. The aHd slot is sized by acf and uses aiV.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiu(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), acf, StringTable.aiV())
					{
						Lines = new string[] { StringTable.aHD(), StringTable.aiv(), StringTable.aHn(), StringTable.agb() }
					}
				}
			});
			// Index 90: two slots. The aGr slot is the only one sized by acd, and index 91 reuses
			// its four Lines with BaseCardId.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiW(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), acd, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.aiw(), StringTable.aiX(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aHF(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aix() }
					}
				}
			});
			// Index 91: a single slot under subheading aiR.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiY(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.aiw(), StringTable.aiX(), StringTable.agh() }
					}
				}
			});
			// Index 92: three slots with counts 4, 4 and 0. The aGr slot's only line is aiZ.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiy(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						Lines = new string[] { StringTable.aHN() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 4, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aiZ() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 93: three slots. The aGr slot's four Lines, ago, ahd, agh and aJA, recur at
			// indices 94, 95 and 98 to 104, with varying counts.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aiz(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.ahP(), StringTable.aJa() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					}
				}
			});
			// Index 94: four slots. It replaces index 93's aHB slot with an agS/agT pair carrying
			// aJC and aJB.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJb(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.ahP(), StringTable.aJa() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJC() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					}
				}
			});
			// Index 95: as index 94, except that the agS slot shows aJD.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJc(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.ahP(), StringTable.aJa() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJD() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					}
				}
			});
			// Index 96: as index 94, except that the aGr slot's Lines open with agk and aig and
			// the agS slot shows aJE.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJd(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aig(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.ahP(), StringTable.aJa() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJE() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					}
				}
			});
			// Index 97: six slots with counts 4, 5, 0, 0, 0 and 0. The aJF slot appears only here.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJe(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 5, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.aJF(), 0, StringTable.agf())
					{
						Lines = new string[] { StringTable.aJf() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.aJG() }
					},
					new GameCore.LayoutSlot(StringTable.aHF(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJg() }
					}
				}
			});
			// Index 98: three slots, the first sized by FoundationCount. Subheading aJh is shared
			// only with index 104.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJH(),
				Subheading = StringTable.aJh(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), FoundationCount, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aHO())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					}
				}
			});
			// Index 99: three slots. The aGr slot passes 7 with agc as its third argument.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJI(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.agc())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					}
				}
			});
			// Index 100: four slots. Indices 101 and 102 match it except for the agT slot's single
			// line, which is aJK or aJL instead of aJJ.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJi(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.agc())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJJ() }
					}
				}
			});
			// Index 101: as index 100, but with aJK.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJj(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.agc())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJK() }
					}
				}
			});
			// Index 102: as index 100, but with aJL.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJk(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.agc())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJL() }
					}
				}
			});
			// Index 103: five slots, with both the aGr and agq slots passing 9. Index 104 passes
			// CellCount to both and uses subheading aJh. Everything else matches.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJl(),
				Subheading = StringTable.ahq(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 9, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aJM() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 9, StringTable.agc())
					{
						Lines = new string[] { StringTable.aJm() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJN() }
					}
				}
			});
			// Index 104: CellCount replaces both literal 9s from index 103.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJn(),
				Subheading = StringTable.aJh(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), CellCount, StringTable.aGO())
					{
						Lines = new string[] { StringTable.ago(), StringTable.ahd(), StringTable.agh(), StringTable.aJA() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aJM() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), CellCount, StringTable.agc())
					{
						Lines = new string[] { StringTable.aJm() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJB() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJN() }
					}
				}
			});
			// Index 105: see index 0. This group adds an aHB/Text29 slot with aJo.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJO(),
				Subheading = StringTable.aGN(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGn(), 0, StringTable.aGO())
					{
						// Same array content as index 0's only slot.
						Lines = new string[] { StringTable.aGo() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJo() }
					}
				}
			});
			// Index 106: slots with counts 8, 7, 0 and 0. The second slot's Lines hold only two
			// entries.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJP(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHg() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGt())
					{
						Lines = new string[] { StringTable.aHH(), StringTable.agN(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 107: three slots with counts 4, 7 and 0, ending in the same aHl slot as index
			// 16.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJp(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHg() }
					},
					new GameCore.LayoutSlot(StringTable.aHl(), 0, StringTable.agf())
					{
						Lines = new string[] { StringTable.aHM() }
					}
				}
			});
			// Index 108: four slots with counts 4, 8, 0 and 0. The first slot's Lines add aJq
			// after agH.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJQ(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH(), StringTable.aJq() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aJR() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agf())
					{
						Lines = new string[] { StringTable.ahE() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aJr() }
					}
				}
			});
			// Index 109: see index 44.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJS(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), BaseCardId, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.age(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 110: see index 84.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJs(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aJT(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 111: four slots with counts 4, 3, 8 and 0. The aHB slot has two lines, ags
			// followed by aJU.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJt(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 3, StringTable.aGq())
					{
						Lines = new string[] { StringTable.agR() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 8, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agr(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ags(), StringTable.aJU() }
					}
				}
			});
			// Index 112: see index 62.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJu(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aHd(), acf, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agk(), StringTable.agP(), StringTable.aHn(), StringTable.agb() }
					},
					new GameCore.LayoutSlot(StringTable.ahL(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aIQ(), StringTable.ahi(), StringTable.aJV() }
					}
				}
			});
			// Index 113: slots with counts 4, 7, 0 and 0. The second slot opens with aJW, which
			// appears only here.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJv(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aJW(), StringTable.aHg() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 114: see index 63.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJw(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.aHQ(), StringTable.agP() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 6, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHq(), StringTable.aHR(), StringTable.aHy() }
					},
					new GameCore.LayoutSlot(StringTable.agq(), 8, StringTable.agz())
					{
						Lines = new string[] { StringTable.agR(), StringTable.aIr() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHz(), StringTable.ahl(), StringTable.ahi() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahA() }
					}
				}
			});
			// Index 115: four slots, all with count 0. The aJx slot appears only here.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJX(),
				Subheading = StringTable.aIG(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGQ(), 0, StringTable.aHV())
					{
						Lines = new string[] { StringTable.aHD() }
					},
					new GameCore.LayoutSlot(StringTable.aJx(), 0, StringTable.agc())
					{
						Lines = new string[] { StringTable.aJY() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aHO())
					{
						Lines = new string[] { StringTable.aIH() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aHb() }
					}
				}
			});
			// Index 116: three slots, with both the aGv and aGr slots sized by FoundationCount.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJy(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), FoundationCount, StringTable.agc())
					{
						// The lone agH here matches the first slot of most groups. Only the
						// FoundationCount argument sets this slot apart.
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), FoundationCount, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ahP() }
					}
				}
			});
			// Index 117: four slots. The aGv slot is sized by FoundationCount and the aGr slot by
			// CardsPerSuit.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJZ(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), FoundationCount, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), CardsPerSuit, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aGx(), StringTable.agl() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHu(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 118: five slots with count 0 and the same first arguments as indices 79 and
			// 80. Its aGT slot carries ajA and agn.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aJz(),
				Subheading = StringTable.agu(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aId(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.aIE() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.ajA(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.aIe() }
					},
					new GameCore.LayoutSlot(StringTable.agS(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.agw() }
					},
					new GameCore.LayoutSlot(StringTable.agT(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahy() }
					}
				}
			});
			// Index 119: three slots. The aIR slot passes acl.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.aja(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agI())
					{
						Lines = new string[] { StringTable.agD() }
					},
					new GameCore.LayoutSlot(StringTable.aIR(), acl, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aHK(), StringTable.ahG(), StringTable.ajB() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agf())
					{
						Lines = new string[] { StringTable.ajb() }
					}
				}
			});
			// Index 120: see index 57.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ajC(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.agc())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aGx(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.agI())
					{
						Lines = new string[] { StringTable.agi(), StringTable.agN(), StringTable.agn() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agj())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 121: see index 44.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ajc(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 8, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), CardsPerSuit, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.age(), StringTable.agF() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 122: a third exact repeat of index 85's slots.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ajD(),
				Subheading = StringTable.aiR(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.agk(), StringTable.aHX(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aHj(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.air(), StringTable.aHh() }
					},
					new GameCore.LayoutSlot(StringTable.aHB(), 0, StringTable.Text29())
					{
						Lines = new string[] { StringTable.ahR() }
					}
				}
			});
			// Index 123: slots with counts 4, 7, 0 and 0. The aGT slot holds only aHH.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ajd(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.aHg(), StringTable.agh() }
					},
					new GameCore.LayoutSlot(StringTable.aGT(), 0, StringTable.aGq())
					{
						Lines = new string[] { StringTable.aHH() }
					},
					new GameCore.LayoutSlot(StringTable.agJ(), 0, StringTable.agM())
					{
						Lines = new string[] { StringTable.agA() }
					}
				}
			});
			// Index 124, the last group appended: two slots, see index 83. When the list started
			// empty, Count is 125 after this Add.
			this.pileList.Add(new GameCore.LayoutGroup
			{
				Heading = StringTable.ajE(),
				Subheading = StringTable.aGV(),
				Entries = new List<GameCore.LayoutSlot>
				{
					new GameCore.LayoutSlot(StringTable.aGv(), 4, StringTable.aGt())
					{
						Lines = new string[] { StringTable.agH() }
					},
					new GameCore.LayoutSlot(StringTable.aGr(), 7, StringTable.aGO())
					{
						Lines = new string[] { StringTable.aGX(), StringTable.agL(), StringTable.agl() }
					}
				}
			});
			// Only the total is compared; nothing here checks the content of the groups. Starting
			// from 0, the 125 Add calls leave Count at 125, so this branch is skipped only when
			// MaxGameCount equals 125. Adding one group without changing the constant makes Count
			// 126, and the method returns false.
			if (this.pileList.Count != MaxGameCount)
			{
				// The message is built from StringTable pieces around the decimal text of the
				// actual count and of MaxGameCount. With one group deleted and the constant
				// unchanged, it would carry 124. The result is passed to global::Core.Log.e.
				global::Core.Log.e(StringTable.aje() + this.pileList.Count.ToString() + StringTable.gz() + MaxGameCount.ToString() + StringTable.Text34());
				// The appended groups remain in pileList on this path, so any later call stops at
				// the first guard because Count is above zero.
				return false;
			}
			// Reached only when the list started empty and now holds exactly MaxGameCount groups.
			return true;
		}
	}
}
