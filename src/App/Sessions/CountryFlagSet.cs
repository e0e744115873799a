/*
 * Keeps a table of country entries (name, code and sprite cell) and a lazily loaded sprite sheet
 * that holds their flags, and draws one flag at a rectangle placed against a button. Name and code
 * lookups scan the first CountryCount entries in order, comparing with StringUtil.A. On a miss
 * they try one alias that maps to entry 60 before returning a sentinel string or -1. Drawing only
 * has an effect after EnsureLoaded or TryLoadSheet has filled the sheet: every draw path returns
 * early when sheet is null or sheet.g() is false. Each Place method sizes the flag with
 * ComputeFlagSize, builds a Dimension beside or inside the button and calls DrawFlag, which maps
 * the id to a cell of a 16 by 16 grid through ComputeTexCoords.
 */
#region -- Using directives ---------------------------------------------------

using System;
using System.Runtime.InteropServices;

using DateTime = System.DateTime;
using Engine;
using Core;
using App.Toolkit;
using Resources;

#endregion -- Using directives --------------------------------------------------

namespace App.Sessions
{
    /// <summary>
    /// One instance owns one sheet reference, so each instance loads and unloads independently,
    /// while CountryKey is static and shared by all of them.
    /// </summary>
    public class CountryFlagSet
    {
        /// <summary>
        /// Bounds every lookup loop and every GetNameAt and GetCodeAt check, so it has to match the
        /// number of items in Entries (222, ids 0 to 221). A larger value would index past the
        /// array, and a smaller one would hide the last entries from every lookup.
        /// </summary>
        public const int CountryCount = 222;
        /// <summary>
        /// An extra id that DrawFlag and ComputeTexCoords accept beyond the table. It is used
        /// directly as the atlas cell: 223 / 16 gives row 13 and 223 - 208 gives column 15. Id 222
        /// is neither below CountryCount nor equal to this value, so ComputeTexCoords rejects it.
        /// </summary>
        public const int UnknownIndex = 223;

        public const int FitPasses = 2;
        public const int ButtonSlots = 3;

        /// <summary>
        /// Height multipliers picked in ComputeFlagSize: LargeScale when IsDefaultMode() is true,
        /// MediumScale when device.al() is true, and FullScale otherwise. Width is multiplied by
        /// device.NO.RD instead.
        /// </summary>
        public const float LargeScale = 0.8f;
        public const float MediumScale = 0.5f;
        public const float FullScale = 1f;

        /// <summary>
        /// Stays null until TryLoadSheet creates it, and is set back to null by a failed load or by
        /// UnloadSheet. Every draw method and GetFlagSheet checks it before use.
        /// </summary>
        private global::Core.CardPile sheet;
        /// <summary>
        /// Written by SetVisibility together with OffsetY and IsVisible.
        /// </summary>
        public float OffsetX;
        public float OffsetY;

        public bool IsVisible = true;

        public const string FlagSheetPath = "Content/Common/Misc/CountryFlags.xnb";
        /// <summary>
        /// Supplies NZ, the code FindIndex looks up, along with the NO.RD width factor and the al()
        /// flag read in ComputeFlagSize. It is also passed to each new CardPile.
        /// </summary>
        private Core.DeviceProfile device;
        private ScreenController screens;
        /// <summary>
        /// An entry's position in this array is its id. Here AtlasIndex equals that position for
        /// every entry, yet ComputeTexCoords reads AtlasIndex rather than the position, so
        /// reordering entries changes ids without moving their sprites. The loops return the first
        /// match, so with duplicate names or codes the earlier entry wins.
        /// </summary>
        public readonly CountryEntry[] Entries = new CountryEntry[]
        {
            //Array index: Title, FlagSymbolCode, SpritePositionID (MonogameSprite).
            new CountryEntry(StringTable.lD(), StringTable.ld(), 0),
            new CountryEntry(StringTable.lE(), StringTable.le(), 1),
            new CountryEntry(StringTable.lF(), StringTable.lf(), 2),
            new CountryEntry(StringTable.lG(), StringTable.lg(), 3),
            new CountryEntry(StringTable.lH(), StringTable.lh(), 4),
            new CountryEntry(StringTable.lI(), StringTable.li(), 5),
            new CountryEntry(StringTable.lJ(), StringTable.lj(), 6),
            new CountryEntry(StringTable.lK(), StringTable.lk(), 7),
            new CountryEntry(StringTable.lL(), StringTable.ll(), 8),
            new CountryEntry(StringTable.lM(), StringTable.lm(), 9),
            new CountryEntry(StringTable.lN(), StringTable.ln(), 10),
            new CountryEntry(StringTable.lO(), StringTable.lo(), 11),
            new CountryEntry(StringTable.lP(), StringTable.lp(), 12),
            new CountryEntry(StringTable.lQ(), StringTable.lq(), 13),
            new CountryEntry(StringTable.lR(), StringTable.lr(), 14),
            new CountryEntry(StringTable.lS(), StringTable.ls(), 15),
            new CountryEntry(StringTable.lT(), StringTable.lt(), 16),
            new CountryEntry(StringTable.lU(), StringTable.lu(), 17),
            new CountryEntry(StringTable.lV(), StringTable.lv(), 18),
            new CountryEntry(StringTable.lW(), StringTable.lw(), 19),
            new CountryEntry(StringTable.lX(), StringTable.lx(), 20),
            new CountryEntry(StringTable.lY(), StringTable.ly(), 21),
            new CountryEntry(StringTable.lZ(), StringTable.lz(), 22),
            new CountryEntry(StringTable.MA(), StringTable.Ma(), 23),
            new CountryEntry(StringTable.MB(), StringTable.Mb(), 24),
            new CountryEntry(StringTable.MC(), StringTable.Mc(), 25),
            new CountryEntry(StringTable.MD(), StringTable.Md(), 26),
            new CountryEntry(StringTable.ME(), StringTable.Me(), 27),
            new CountryEntry(StringTable.MF(), StringTable.Mf(), 28),
            new CountryEntry(StringTable.MG(), StringTable.Mg(), 29),
            new CountryEntry(StringTable.MH(), StringTable.Mh(), 30),
            new CountryEntry(StringTable.MI(), StringTable.Mi(), 31),
            new CountryEntry(StringTable.MJ(), StringTable.Mj(), 32),
            new CountryEntry(StringTable.MK(), StringTable.Mk(), 33),
            new CountryEntry(StringTable.ML(), StringTable.Ml(), 34),
            new CountryEntry(StringTable.MM(), StringTable.Mm(), 35),
            new CountryEntry(StringTable.MN(), StringTable.Mn(), 36),
            new CountryEntry(StringTable.MO(), StringTable.Mo(), 37),
            new CountryEntry(StringTable.MP(), StringTable.Mp(), 38),
            new CountryEntry(StringTable.MQ(), StringTable.Mq(), 39),
            new CountryEntry(StringTable.MR(), StringTable.Mr(), 40),
            new CountryEntry(StringTable.MS(), StringTable.Ms(), 41),
            new CountryEntry(StringTable.MT(), StringTable.Mt(), 42),
            new CountryEntry(StringTable.MU(), StringTable.Mu(), 43),
            new CountryEntry(StringTable.MV(), StringTable.Mv(), 44),
            new CountryEntry(StringTable.MW(), StringTable.Mw(), 45),
            new CountryEntry(StringTable.MX(), StringTable.Mx(), 46),
            new CountryEntry(StringTable.MY(), StringTable.My(), 47),
            new CountryEntry(StringTable.MZ(), StringTable.Mz(), 48),
            new CountryEntry(StringTable.mA(), StringTable.ma(), 49),
            new CountryEntry(StringTable.mB(), StringTable.mb(), 50),
            new CountryEntry(StringTable.mC(), StringTable.mc(), 51),
            new CountryEntry(StringTable.mD(), StringTable.md(), 52),
            new CountryEntry(StringTable.mE(), StringTable.me(), 53),
            new CountryEntry(StringTable.mF(), StringTable.mf(), 54),
            new CountryEntry(StringTable.mG(), StringTable.mg(), 55),
            new CountryEntry(StringTable.mH(), StringTable.Gg(), 56),
            new CountryEntry(StringTable.mh(), StringTable.mI(), 57),
            new CountryEntry(StringTable.mi(), StringTable.mJ(), 58),
            new CountryEntry(StringTable.mj(), StringTable.mK(), 59),
            new CountryEntry(StringTable.mk(), StringTable.mL(), 60),
            new CountryEntry(StringTable.ml(), StringTable.mM(), 61),
            new CountryEntry(StringTable.mm(), StringTable.mN(), 62),
            new CountryEntry(StringTable.mn(), StringTable.mO(), 63),
            new CountryEntry(StringTable.mo(), StringTable.mP(), 64),
            new CountryEntry(StringTable.mp(), StringTable.mQ(), 65),
            new CountryEntry(StringTable.mq(), StringTable.mR(), 66),
            new CountryEntry(StringTable.mr(), StringTable.mS(), 67),
            new CountryEntry(StringTable.ms(), StringTable.mT(), 68),
            new CountryEntry(StringTable.mt(), StringTable.mU(), 69),
            new CountryEntry(StringTable.mu(), StringTable.mV(), 70),
            new CountryEntry(StringTable.mv(), StringTable.mW(), 71),
            new CountryEntry(StringTable.mw(), StringTable.mX(), 72),
            new CountryEntry(StringTable.mx(), StringTable.mY(), 73),
            new CountryEntry(StringTable.my(), StringTable.mZ(), 74),
            new CountryEntry(StringTable.mz(), StringTable.NA(), 75),
            new CountryEntry(StringTable.Na(), StringTable.NB(), 76),
            new CountryEntry(StringTable.Nb(), StringTable.NC(), 77),
            new CountryEntry(StringTable.Nc(), StringTable.ND(), 78),
            new CountryEntry(StringTable.Nd(), StringTable.NE(), 79),
            new CountryEntry(StringTable.Ne(), StringTable.NF(), 80),
            new CountryEntry(StringTable.Nf(), StringTable.NG(), 81),
            new CountryEntry(StringTable.Ng(), StringTable.NH(), 82),
            new CountryEntry(StringTable.Nh(), StringTable.NI(), 83),
            new CountryEntry(StringTable.Ni(), StringTable.NJ(), 84),
            new CountryEntry(StringTable.Nj(), StringTable.NK(), 85),
            new CountryEntry(StringTable.Nk(), StringTable.NL(), 86),
            new CountryEntry(StringTable.Nl(), StringTable.NM(), 87),
            new CountryEntry(StringTable.Nm(), StringTable.NN(), 88),
            new CountryEntry(StringTable.Nn(), StringTable.NO(), 89),
            new CountryEntry(StringTable.No(), StringTable.NP(), 90),
            new CountryEntry(StringTable.Np(), StringTable.NQ(), 91),
            new CountryEntry(StringTable.Nq(), StringTable.NR(), 92),
            new CountryEntry(StringTable.Nr(), StringTable.NS(), 93),
            new CountryEntry(StringTable.Ns(), StringTable.NT(), 94),
            new CountryEntry(StringTable.Nt(), StringTable.NU(), 95),
            new CountryEntry(StringTable.Nu(), StringTable.NV(), 96),
            new CountryEntry(StringTable.Nv(), StringTable.NW(), 97),
            new CountryEntry(StringTable.Nw(), StringTable.NX(), 98),
            new CountryEntry(StringTable.Nx(), StringTable.NY(), 99),
            new CountryEntry(StringTable.Ny(), StringTable.NZ(), 100),
            new CountryEntry(StringTable.Nz(), StringTable.nA(), 101),
            new CountryEntry(StringTable.na(), StringTable.nB(), 102),
            new CountryEntry(StringTable.nb(), StringTable.nC(), 103),
            new CountryEntry(StringTable.nc(), StringTable.nD(), 104),
            new CountryEntry(StringTable.nd(), StringTable.nE(), 105),
            new CountryEntry(StringTable.ne(), StringTable.nF(), 106),
            new CountryEntry(StringTable.nf(), StringTable.nG(), 107),
            new CountryEntry(StringTable.ng(), StringTable.nH(), 108),
            new CountryEntry(StringTable.nh(), StringTable.nI(), 109),
            new CountryEntry(StringTable.ni(), StringTable.nJ(), 110),
            new CountryEntry(StringTable.nj(), StringTable.nK(), 111),
            new CountryEntry(StringTable.nk(), StringTable.nL(), 112),
            new CountryEntry(StringTable.nl(), StringTable.nM(), 113),
            new CountryEntry(StringTable.nm(), StringTable.nN(), 114),
            new CountryEntry(StringTable.nn(), StringTable.nO(), 115),
            new CountryEntry(StringTable.no(), StringTable.nP(), 116),
            new CountryEntry(StringTable.np(), StringTable.nQ(), 117),
            new CountryEntry(StringTable.nq(), StringTable.nR(), 118),
            new CountryEntry(StringTable.nr(), StringTable.nS(), 119),
            new CountryEntry(StringTable.ns(), StringTable.nT(), 120),
            new CountryEntry(StringTable.nt(), StringTable.nU(), 121),
            new CountryEntry(StringTable.nu(), StringTable.nV(), 122),
            new CountryEntry(StringTable.nv(), StringTable.nW(), 123),
            new CountryEntry(StringTable.nw(), StringTable.nX(), 124),
            new CountryEntry(StringTable.nx(), StringTable.nY(), 125),
            new CountryEntry(StringTable.ny(), StringTable.nZ(), 126),
            new CountryEntry(StringTable.nz(), StringTable.OA(), 127),
            new CountryEntry(StringTable.Oa(), StringTable.OB(), 128),
            new CountryEntry(StringTable.Ob(), StringTable.OC(), 129),
            new CountryEntry(StringTable.Oc(), StringTable.OD(), 130),
            new CountryEntry(StringTable.Od(), StringTable.OE(), 131),
            new CountryEntry(StringTable.Oe(), StringTable.OF(), 132),
            new CountryEntry(StringTable.Of(), StringTable.OG(), 133),
            new CountryEntry(StringTable.Og(), StringTable.OH(), 134),
            new CountryEntry(StringTable.Oh(), StringTable.OI(), 135),
            new CountryEntry(StringTable.Oi(), StringTable.OJ(), 136),
            new CountryEntry(StringTable.Oj(), StringTable.OK(), 137),
            new CountryEntry(StringTable.Ok(), StringTable.OL(), 138),
            new CountryEntry(StringTable.Ol(), StringTable.OM(), 139),
            new CountryEntry(StringTable.Om(), StringTable.ON(), 140),
            new CountryEntry(StringTable.On(), StringTable.OO(), 141),
            new CountryEntry(StringTable.Oo(), StringTable.OP(), 142),
            new CountryEntry(StringTable.Op(), StringTable.OQ(), 143),
            new CountryEntry(StringTable.Oq(), StringTable.OR(), 144),
            new CountryEntry(StringTable.Or(), StringTable.OS(), 145),
            new CountryEntry(StringTable.Os(), StringTable.OT(), 146),
            new CountryEntry(StringTable.Ot(), StringTable.OU(), 147),
            new CountryEntry(StringTable.Ou(), StringTable.OV(), 148),
            new CountryEntry(StringTable.Ov(), StringTable.OW(), 149),
            new CountryEntry(StringTable.Ow(), StringTable.OX(), 150),
            new CountryEntry(StringTable.Ox(), StringTable.OY(), 151),
            new CountryEntry(StringTable.Oy(), StringTable.OZ(), 152),
            new CountryEntry(StringTable.Oz(), StringTable.oA(), 153),
            new CountryEntry(StringTable.oa(), StringTable.oB(), 154),
            new CountryEntry(StringTable.ob(), StringTable.oC(), 155),
            new CountryEntry(StringTable.oc(), StringTable.oD(), 156),
            new CountryEntry(StringTable.od(), StringTable.oE(), 157),
            new CountryEntry(StringTable.oe(), StringTable.oF(), 158),
            new CountryEntry(StringTable.of(), StringTable.oG(), 159),
            new CountryEntry(StringTable.og(), StringTable.oH(), 160),
            new CountryEntry(StringTable.oh(), StringTable.oI(), 161),
            new CountryEntry(StringTable.oi(), StringTable.oJ(), 162),
            new CountryEntry(StringTable.oj(), StringTable.oK(), 163),
            new CountryEntry(StringTable.ok(), StringTable.oL(), 164),
            new CountryEntry(StringTable.ol(), StringTable.oM(), 165),
            new CountryEntry(StringTable.om(), StringTable.oN(), 166),
            new CountryEntry(StringTable.on(), StringTable.oO(), 167),
            new CountryEntry(StringTable.oo(), StringTable.oP(), 168),
            new CountryEntry(StringTable.op(), StringTable.oQ(), 169),
            new CountryEntry(StringTable.oq(), StringTable.oR(), 170),
            new CountryEntry(StringTable.@or(), StringTable.oS(), 171),
            new CountryEntry(StringTable.os(), StringTable.oT(), 172),
            new CountryEntry(StringTable.ot(), StringTable.oU(), 173),
            new CountryEntry(StringTable.ou(), StringTable.oV(), 174),
            new CountryEntry(StringTable.ov(), StringTable.oW(), 175),
            new CountryEntry(StringTable.ow(), StringTable.oX(), 176),
            new CountryEntry(StringTable.ox(), StringTable.oY(), 177),
            new CountryEntry(StringTable.oy(), StringTable.oZ(), 178),
            new CountryEntry(StringTable.oz(), StringTable.PA(), 179),
            new CountryEntry(StringTable.Pa(), StringTable.PB(), 180),
            new CountryEntry(StringTable.Pb(), StringTable.PC(), 181),
            new CountryEntry(StringTable.Pc(), StringTable.PD(), 182),
            new CountryEntry(StringTable.Pd(), StringTable.PE(), 183),
            new CountryEntry(StringTable.Pe(), StringTable.PF(), 184),
            new CountryEntry(StringTable.Pf(), StringTable.PG(), 185),
            new CountryEntry(StringTable.Pg(), StringTable.PH(), 186),
            new CountryEntry(StringTable.Ph(), StringTable.PI(), 187),
            new CountryEntry(StringTable.Pi(), StringTable.PJ(), 188),
            new CountryEntry(StringTable.Pj(), StringTable.PK(), 189),
            new CountryEntry(StringTable.Pk(), StringTable.PL(), 190),
            new CountryEntry(StringTable.Pl(), StringTable.PM(), 191),
            new CountryEntry(StringTable.Pm(), StringTable.PN(), 192),
            new CountryEntry(StringTable.Pn(), StringTable.PO(), 193),
            new CountryEntry(StringTable.Po(), StringTable.PP(), 194),
            new CountryEntry(StringTable.Pp(), StringTable.PQ(), 195),
            new CountryEntry(StringTable.Pq(), StringTable.PR(), 196),
            new CountryEntry(StringTable.Pr(), StringTable.PS(), 197),
            new CountryEntry(StringTable.Ps(), StringTable.PT(), 198),
            new CountryEntry(StringTable.Pt(), StringTable.PU(), 199),
            new CountryEntry(StringTable.Pu(), StringTable.PV(), 200),
            new CountryEntry(StringTable.Pv(), StringTable.PW(), 201),
            new CountryEntry(StringTable.Pw(), StringTable.PX(), 202),
            new CountryEntry(StringTable.Px(), StringTable.PY(), 203),
            new CountryEntry(StringTable.Py(), StringTable.PZ(), 204),
            new CountryEntry(StringTable.Pz(), StringTable.pA(), 205),
            new CountryEntry(StringTable.pa(), StringTable.pB(), 206),
            new CountryEntry(StringTable.pb(), StringTable.pC(), 207),
            new CountryEntry(StringTable.pc(), StringTable.pD(), 208),
            new CountryEntry(StringTable.pd(), StringTable.pE(), 209),
            new CountryEntry(StringTable.pe(), StringTable.pF(), 210),
            new CountryEntry(StringTable.pf(), StringTable.pG(), 211),
            new CountryEntry(StringTable.pg(), StringTable.pH(), 212),
            new CountryEntry(StringTable.ph(), StringTable.pI(), 213),
            new CountryEntry(StringTable.pi(), StringTable.pJ(), 214),
            new CountryEntry(StringTable.pj(), StringTable.pK(), 215),
            new CountryEntry(StringTable.pk(), StringTable.pL(), 216),
            new CountryEntry(StringTable.pl(), StringTable.pM(), 217),
            new CountryEntry(StringTable.pm(), StringTable.pN(), 218),
            new CountryEntry(StringTable.pn(), StringTable.pO(), 219),
            new CountryEntry(StringTable.po(), StringTable.pP(), 220),
            new CountryEntry(StringTable.pp(), StringTable.pQ(), 221),
        };

        /// <summary>
        /// Only stores the collaborators. No sheet is created here, so draw calls do nothing until
        /// EnsureLoaded succeeds.
        /// </summary>
        public CountryFlagSet(Core.DeviceProfile device, ScreenController screens)
        {
            this.device = device;
            this.screens = screens;
        }

        /// <summary>
        /// The offsets default to 0, so calling with just the visibility flag also resets both
        /// offsets.
        /// </summary>
        public void SetVisibility(bool visible, float offsetX = 0f, float offsetY = 0f)
        {
            this.IsVisible = visible;
            this.OffsetX = offsetX;
            this.OffsetY = offsetY;
        }

        /// <summary>
        /// TryLoadSheet calls this twice per load: once for its StringUtil.A check and once as the
        /// path passed to sheet.A.
        /// </summary>
        public string GetFlagPath()
        {
            return StringTable.pq();
        }

        /// <summary>
        /// Returns true straight away when CountryKey.a() is false, when gui is null, when
        /// gui.H().h() is false, or when gui.I() is not CountryKey. Only when every one of these
        /// matches does the result depend on EnsureLoaded, so that event is what triggers loading
        /// the sheet.
        /// </summary>
        public bool Accepts(GuiManager gui)
        {
            if (!CountryFlagSet.CountryKey.a()) return true;
            if (gui == null || !gui.H().h() || gui.I() != CountryFlagSet.CountryKey) return true;
            return this.EnsureLoaded();
        }

        /// <summary>
        /// Discards the justLoaded flag. It returns true both when the sheet was already ready and
        /// when it was loaded by this call.
        /// </summary>
        public bool EnsureLoaded()
        {
            bool justLoaded;
            if (!this.TryLoadSheet(out justLoaded))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Has three outcomes. A ready sheet returns true with justLoaded false. A rejected path or
        /// failed load returns false and leaves sheet null. A fresh successful load returns true
        /// with justLoaded true.
        /// </summary>
        public bool TryLoadSheet(out bool justLoaded)
        {
            // The early exit needs both a non-null sheet and sheet.g() returning true. A non-null
            // sheet that fails g() falls through and is loaded again.
            if (this.sheet != null && this.sheet.g())
            {
                justLoaded = false;
                return true;
            }

            // When StringUtil.A accepts the flag path, the sheet is dropped and the load is
            // abandoned before any CardPile is created.
            if (StringUtil.A(this.GetFlagPath()))
            {
                Log.c((Log.LogEntry)null);
                this.sheet = null;
                justLoaded = false;
                return false;
            }

            // A non-null but not-ready sheet is reused, so only the first attempt or an attempt
            // after a failure or an unload constructs a new CardPile.
            if (this.sheet == null)
            {
                this.sheet = new global::Core.CardPile(this.device, StringTable.pR(), false);
            }

            // A failed load sets sheet to null, so the next attempt starts from a newly
            // constructed CardPile rather than the one that failed.
            if (!this.sheet.A(this.GetFlagPath(), true, global::Core.CardPile.LoadMode.aXY))
            {
                this.sheet = null;
                justLoaded = false;
                return false;
            }

            justLoaded = true;
            return true;
        }
        /// <summary>
        /// Only drops the reference; nothing is called on the old sheet. Later draws return early,
        /// and the next EnsureLoaded builds a new CardPile.
        /// </summary>
        public void UnloadSheet()
        {
            this.sheet = null;
        }

        /// <summary>
        /// Looks up device.NZ with resolveFallback true, so the alias code resolves to entry 60
        /// instead of UnknownIndex. The result is therefore a table index or -1. A miss is logged
        /// here as well as inside IndexOfCode.
        /// </summary>
        public int FindIndex()
        {
            int index = this.IndexOfCode(this.device.NZ, true);

            if (index < 0)
            {
                Log.e(StringTable.pr());
                return -1;
            }
            else return index;
        }
        /// <summary>
        /// Uses the pS() sentinel on a miss, the same value GetNameAt and GetNameForCode return, so
        /// callers can test for one value.
        /// </summary>
        public string GetCurrentName ()
        {
            int index = FindIndex();

            if (index < 0) return StringTable.pS();

            else return Entries[index].Name;
        }
        /// <summary>
        /// Uses the ps() sentinel on a miss, matching GetCodeAt and GetCodeForName.
        /// </summary>
        public string GetCurrentCode ()
        {
            int index = FindIndex();

            if (index < 0) return StringTable.ps();

            else return Entries[index].Code;
        }

        /// <summary>
        /// Counts only the table entries, so UnknownIndex is never part of an iteration from 0 to
        /// this value.
        /// </summary>
        public int GetCount()
        {
            return CountryFlagSet.CountryCount;
        }

        /// <summary>
        /// box and tag are not read. The signature matches GetCountryName, which forwards to this
        /// method. Ids outside 0 to 221 return the pS() sentinel rather than throwing.
        /// </summary>
        public string GetNameAt(int id, Widget box = null, object tag = null)
        {
            if (id < 0 || id >= CountryFlagSet.CountryCount)
            {
                return StringTable.pS();
            }

            return Entries[id].Name;
        }

        /// <summary>
        /// Range-checked like GetNameAt, so callers can pass any int. Out-of-range ids give the
        /// ps() sentinel.
        /// </summary>
        public string GetCodeAt(int id)
        {
            if (id < 0 || id >= CountryFlagSet.CountryCount)
            {
                return StringTable.ps();
            }

            return Entries[id].Code;
        }

        /// <summary>
        /// Resolves in three steps: a linear scan over the names, then the alias pT(), then a
        /// logged miss. The alias retries with mk(), which is the Name of entry 60, so it returns
        /// entry 60's Code. A null name, or one for which StringUtil.A(name) is true, is logged
        /// through Log.B and returns ps().
        /// </summary>
        public string GetCodeForName(string name)
        {
            if (name == null || StringUtil.A(name))
            {
                Log.B((Log.LogEntry)null);
                return StringTable.ps();
            }

            for (int i = 0; i < CountryFlagSet.CountryCount; i = i + 1)
            {
                if (StringUtil.A(Entries[i].Name, name))
                {
                    return Entries[i].Code;
                }
            }

            // The retry recurses with mk(). Because mk() is an entry name, the second call
            // normally ends in the loop above.
            if (StringUtil.A(name, StringTable.pT()))
            {
                return this.GetCodeForName(StringTable.mk());
            }

            Log.C(StringTable.pt() + name + StringTable.pU());

            return StringTable.ps();
        }

        /// <summary>
        /// Mirrors GetCodeForName in the other direction. The alias pu() retries with mL(), the
        /// Code of entry 60, so it yields entry 60's Name. An unknown code is logged and gives
        /// pS().
        /// </summary>
        public string GetNameForCode(string code)
        {
            if (code == null || StringUtil.A(code))
            {
                Log.B((Log.LogEntry)null);
                return StringTable.pS();
            }

            for (int i = 0; i < CountryFlagSet.CountryCount; i = i + 1)
            {
                if (StringUtil.A(Entries[i].Code, code))
                {
                    return Entries[i].Name;
                }
            }

            if (StringUtil.A(code, StringTable.pu()))
            {
                return this.GetNameForCode(StringTable.mL());
            }

            Log.C(StringTable.pV() + code + StringTable.pv());

            return StringTable.pS();
        }

        /// <summary>
        /// Returns a table index from 0 to 221, or -1. The alias pT() retries with mk(), which
        /// resolves to index 60 when the scan matches it.
        /// </summary>
        public int IndexOfName(string name)
        {
            if (name == null || StringUtil.A(name))
            {
                Log.B((Log.LogEntry)null);
                return -1;
            }

            for (int i = 0; i < CountryFlagSet.CountryCount; i = i + 1)
            {
                if (StringUtil.A(name, Entries[i].Name))
                {
                    return i;
                }
            }

            if (StringUtil.A(name, StringTable.pT()))
            {
                return this.IndexOfName(StringTable.mk());
            }

            Log.C(StringTable.pt() + name + StringTable.pU());

            return -1;
        }

        /// <summary>
        /// The alias pu() depends on resolveFallback. With true it recurses on mL() and normally
        /// returns 60. With false it returns UnknownIndex (223), which DrawFlag still accepts and
        /// ComputeTexCoords maps to cell 223. Any other miss is logged and gives -1.
        /// </summary>
        public int IndexOfCode(string code, bool resolveFallback = true)
        {
            if (code == null || StringUtil.A(code))
            {
                Log.B((Log.LogEntry)null);
                return -1;
            }

            for (int i = 0; i < CountryFlagSet.CountryCount; i = i + 1)
            {
                if (StringUtil.A(Entries[i].Code, code))
                {
                    return i;
                }
            }

            if (StringUtil.A(code, StringTable.pu()))
            {
                if (resolveFallback)
                {
                    return this.IndexOfCode(StringTable.mL(), true);
                }
                return CountryFlagSet.UnknownIndex;
            }

            Log.C(StringTable.pV() + code + StringTable.pU());

            return -1;
        }

        /// <summary>
        /// Accepts ids from 0 to UnknownIndex inclusive; ComputeTexCoords then rejects 222. It
        /// calls sheet.A with the rectangle before sheet.a with the texture coordinates, and
        /// returns without touching the sheet on any failed check.
        /// </summary>
        public void DrawFlag(int id, [In, Tracked]ref Dimension dim)
        {
            if (this.sheet == null || !this.sheet.g())
            {
                return;
            }

            if (id < 0 || id > CountryFlagSet.UnknownIndex)
            {
                return;
            }

            TexCoords coords;

            if (!this.ComputeTexCoords(id, out coords))
            {
                return;
            }

            // The rectangle goes to the sheet before the draw call, so DrawFlag never draws
            // without first calling sheet.A with dim.
            this.sheet.A(ref dim);
            this.sheet.a(ref coords, false);
        }

        /// <summary>
        /// Uses the same guards as DrawFlag, but passes no rectangle. The four colour values go to
        /// sheet.a(red, green, blue, alpha) in place of sheet.A(ref dim), followed by the
        /// coordinate call.
        /// </summary>
        public void DrawFlagTinted(int id, float red, float green, float blue, float alpha)
        {
            if (this.sheet == null || !this.sheet.g())
            {
                return;
            }

            if (id < 0 || id > CountryFlagSet.UnknownIndex)
            {
                return;
            }

            TexCoords coords;

            if (!this.ComputeTexCoords(id, out coords))
            {
                return;
            }

            this.sheet.a(red, green, blue, alpha);
            this.sheet.a(ref coords, false);
        }

        /// <summary>
        /// Only checks for null, not sheet.g(). sheet.A(1, 1, 1, alpha) therefore runs before
        /// DrawFlag's own checks, even when DrawFlag then draws nothing. ResetTint passes 1, 1, 1,
        /// 1 to the same method.
        /// </summary>
        public void DrawFlagFaded(int id, [In, Tracked]ref Dimension dim, float alpha)
        {
            if (this.sheet == null)
            {
                return;
            }

            this.sheet.A(1f, 1f, 1f, alpha);

            this.DrawFlag(id, ref dim);
        }
        /// <summary>
        /// Calls sheet.A with 1, 1, 1, 1, the same overload DrawFlagFaded uses with a custom alpha.
        /// It does nothing when no sheet exists.
        /// </summary>
        public void ResetTint()
        {
            if (this.sheet == null)
            {
                return;
            }

            this.sheet.A(1f, 1f, 1f, 1f);
        }
        /// <summary>
        /// Every Place method follows the same pattern: reject a negative id, size the flag from
        /// button.bBm with ComputeFlagSize, build the target rectangle from buttonDim and call
        /// DrawFlag. Here x is buttonDim.bBL - flagSize.bBH and y is buttonDim.bBl - flagSize.bBh.
        /// </summary>
        public void PlaceInsideLeft(int id, [In, Tracked]ref Dimension buttonDim, bool fitExactly)
        {
            if (id < 0)
            {
                return;
            }

            Dimension button = buttonDim;

            Size flagSize;
            float margin;
            this.ComputeFlagSize(button.bBm, fitExactly, out flagSize, out margin);

            Dimension flagDim = new Dimension(buttonDim.bBL - flagSize.bBH, buttonDim.bBl - flagSize.bBh, flagSize);

            this.DrawFlag(id, ref flagDim);
        }

        /// <summary>
        /// The flag starts margin units after buttonDim.X. With X = 100 and the usual margin of 5,
        /// its left edge is at 105. The y formula is shared with the other Place methods.
        /// </summary>
        public void PlaceOutsideRight(int id, [In, Tracked]ref Dimension buttonDim, bool fitExactly)
        {
            if (id < 0)
            {
                return;
            }

            Dimension button = buttonDim;

            Size flagSize;
            float margin;
            this.ComputeFlagSize(button.bBm, fitExactly, out flagSize, out margin);

            Dimension flagDim = new Dimension(buttonDim.X + margin, buttonDim.bBl - flagSize.bBh, flagSize);

            this.DrawFlag(id, ref flagDim);
        }

        /// <summary>
        /// The flag ends margin units before buttonDim.X. With X = 100, margin 5 and a width of 35,
        /// the left edge is 100 - 5 - 35 = 60, so its right edge lands at 95.
        /// </summary>
        public void PlaceOutsideLeft(int id, [In, Tracked]ref Dimension buttonDim, bool fitExactly)
        {
            if (id < 0)
            {
                return;
            }

            Dimension button = buttonDim;

            Size flagSize;
            float margin;
            this.ComputeFlagSize(button.bBm, fitExactly, out flagSize, out margin);

            Dimension flagDim = new Dimension(buttonDim.X - margin - flagSize.W, buttonDim.bBl - flagSize.bBh, flagSize);

            this.DrawFlag(id, ref flagDim);
        }

        /// <summary>
        /// The x position is buttonDim.bBj minus the flag width minus the margin. With bBj = 300,
        /// width 35 and margin 5, it is 260, so the flag's right edge sits margin units below bBj.
        /// </summary>
        public void PlaceInsideRight(int id, [In, Tracked]ref Dimension buttonDim, bool fitExactly)
        {
            if (id < 0)
            {
                return;
            }

            Dimension button = buttonDim;

            Size flagSize;
            float margin;
            this.ComputeFlagSize(button.bBm, fitExactly, out flagSize, out margin);

            Dimension flagDim = new Dimension(buttonDim.bBj - flagSize.W - margin, buttonDim.bBl - flagSize.bBh, flagSize);

            this.DrawFlag(id, ref flagDim);
        }

        /// <summary>
        /// The flag starts margin units past buttonDim.bBj. With bBj = 300 and margin 5, x is 305.
        /// </summary>
        public void PlaceAfterRight(int id, [In, Tracked]ref Dimension buttonDim, bool fitExactly)
        {
            if (id < 0)
            {
                return;
            }

            Dimension button = buttonDim;

            Size flagSize;
            float margin;
            this.ComputeFlagSize(button.bBm, fitExactly, out flagSize, out margin);

            Dimension flagDim = new Dimension(buttonDim.bBj + margin, buttonDim.bBl - flagSize.bBh, flagSize);

            this.DrawFlag(id, ref flagDim);
        }

        /// <summary>
        /// First picks a base size and margin from the device family: 60 and 5 for phone family
        /// with IsPhoneExplicit, 40 and 5 for other phone family devices, 35 and 5 otherwise, and
        /// 20 and 2 if any check throws. Height is base times the mode scale and width is base
        /// times device.NO.RD. The available width loses two margins, the flag is shrunk to fit,
        /// and fitExactly can then enlarge or shrink it to fill the space.
        /// </summary>
        public void ComputeFlagSize(Size available, bool fitExactly, out Size flagSize, out float margin)
        {
            float baseSize;

            try
            {
                if (App.Toolkit.DeviceProfile.IsPhoneFamily())
                {
                    if (App.Toolkit.DeviceProfile.IsPhoneExplicit())
                    {
                        if (this.device.al())
                        {
                            baseSize = 60f;
                            margin = 5f;
                        }
                        else
                        {
                            baseSize = 60f;
                            margin = 5f;
                        }
                    }
                    else
                    {
                        if (this.device.al())
                        {
                            baseSize = 40f;
                            margin = 5f;
                        }
                        else
                        {
                            baseSize = 40f;
                            margin = 5f;
                        }
                    }
                }
                else
                {
                    baseSize = 35f;
                    margin = 5f;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and the smaller fallback of 20 with margin 2 keeps the
                // method returning a usable size rather than failing the draw.
                Log.A(ex, (string)null);

                baseSize = 20f;
                margin = 2f;
            }

            // Example: a desktop device with al() false and not in default mode gives a height of
            // 35 × 1 = 35 and a width of 35 × NO.RD.
            if (App.Toolkit.DeviceProfile.IsDefaultMode())
            {
                flagSize = new Size(baseSize * this.device.NO.RD, baseSize * CountryFlagSet.LargeScale);
            }
            else if (this.device.al())
            {
                flagSize = new Size(baseSize * this.device.NO.RD, baseSize * CountryFlagSet.MediumScale);
            }
            else
            {
                flagSize = new Size(baseSize * this.device.NO.RD, baseSize * CountryFlagSet.FullScale);
            }

            // Reserves one margin on each side. An available width of 60 with margin 5 leaves 50
            // for the flag.
            available.W -= margin * 2f;
            // Shrinking is skipped when either available side is zero or negative, so the computed
            // size is kept as is.
            if (available.W > 0f && available.H > 0f)
            {
                // Each pass first fits the width, then the height, scaling both sides by the same
                // ratio so the aspect ratio is kept. Example: a 60×48 flag in 50×30 becomes 50×40
                // after the width step and 37.5×30 after the height step. The second pass leaves
                // it unchanged.
                for (int pass = 0; pass < 2; pass = pass + 1)
                {
                    if (flagSize.W > available.W)
                    {
                        float widthRatio = available.W / flagSize.W;
                        flagSize.W *= widthRatio;
                        flagSize.H *= widthRatio;
                    }

                    if (flagSize.H > available.H)
                    {
                        float heightRatio = available.H / flagSize.H;
                        flagSize.W *= heightRatio;
                        flagSize.H *= heightRatio;
                    }
                }
            }

            // Tries filling the width first, then the height, and accepts the first result within
            // 0.001 of the available box. Continuing the example, 37.5×30 in 50×30 scales by width
            // to 50×40, which is too tall, then by height to 37.5×30, which is chosen. If neither
            // fits, the shrunk size is kept and pW() is logged.
            if (fitExactly)
            {
                float tolerance = 0.001f;

                float widthScale = available.W / flagSize.W;
                float heightScale = available.H / flagSize.H;

                Size byWidth = new Size(flagSize.W * widthScale, flagSize.H * widthScale);
                Size byHeight = new Size(flagSize.W * heightScale, flagSize.H * heightScale);

                if (byWidth.W <= available.W + tolerance && byWidth.H <= available.H + tolerance)
                {
                    flagSize = byWidth;

                    return;
                }

                if (byHeight.W <= available.W + tolerance && byHeight.H <= available.H + tolerance)
                {
                    flagSize = byHeight;

                    return;
                }

                Log.e(StringTable.pW());
            }
        }

        /// <summary>
        /// Maps an id to one cell of a 16 by 16 sprite grid in texture space, each cell 0.0625 wide
        /// and tall. Example: atlas index 37 gives row 2 and column 5, so U runs from 0.3125 to
        /// 0.375 and V from 0.125 to 0.1875. On failure it returns false with coords left at
        /// default.
        /// </summary>
        public bool ComputeTexCoords(int id, out TexCoords coords)
        {
            coords = default(TexCoords);

            if (id < 0)
            {
                return false;
            }

            int atlasIndex = 0;

            // Table ids read the cell from AtlasIndex, while UnknownIndex uses its own value as
            // the cell. Every other non-negative id stops here.
            if (id < CountryFlagSet.CountryCount)
            {
                atlasIndex = this.Entries[id].AtlasIndex;
            }
            else if (id == CountryFlagSet.UnknownIndex)
            {
                atlasIndex = CountryFlagSet.UnknownIndex;
            }
            else
            {
                return false;
            }

            // Integer division gives the row, and subtracting row × 16 leaves the column (0 to
            // 15). The check below rejects negative cells and any cell from 256 up.
            int row = atlasIndex / 16;

            int column = atlasIndex - row * 16;

            if (column < 0 || column >= 16 || row < 0 || row >= 16)
            {
                return false;
            }

            float cellWidth = 0.0625f;
            float cellHeight = 0.0625f;

            coords.TU1 = column * cellWidth;
            coords.TV1 = row * cellHeight;

            coords.TU2 = coords.TU1 + cellWidth;
            coords.TV2 = coords.TV1 + cellHeight;

            return true;
        }

        /// <summary>
        /// These members forward to the methods above without added logic. Callers using either
        /// name get identical results.
        /// </summary>
        public bool Load() => EnsureLoaded();
        public void Unload() => UnloadSheet();
        public string c() => GetCurrentCode();
        public string A(string name) => GetCodeForName(name);
        /// <summary>
        /// Both this overload and FindCountryIndex pass resolveFallback through, so callers choose
        /// whether the alias code gives entry 60 or UnknownIndex.
        /// </summary>
        public int A(string code, bool resolveFallback) => IndexOfCode(code, resolveFallback);
        public int FindCountryIndex(string code, bool resolveFallback) => IndexOfCode(code, resolveFallback);
        public void A(int id, ref Dimension dim, float alpha) => DrawFlagFaded(id, ref dim, alpha);
        public int GetCountries() => GetCount();
        public string GetCountryName(int id, Widget box, object tag) => GetNameAt(id, box, tag);
        public string GetCountryCode(int id) => GetCodeAt(id);

        /// <summary>
        /// Returns null, logging through Log.b, when no sheet exists, and returns null, logging
        /// through Log.h, when sheet.g() is false. Otherwise it returns the instance this object
        /// holds, which UnloadSheet or a failed reload can later drop.
        /// </summary>
        public global::Core.CardPile GetFlagSheet()
        {
            if (this.sheet == null)
            {
                Log.b((Log.LogEntry)null);
                return null;
            }
            if (!this.sheet.g())
            {
                Log.h(null);
                return null;
            }

            return this.sheet;
        }

        /// <summary>
        /// Static, so every instance's Accepts compares gui.I() against this one object.
        /// </summary>
        public readonly static InputEvent CountryKey = new InputEvent(StringTable.pw());

        /// <summary>
        /// A struct with public fields. Entries is readonly, but its elements' fields can still be
        /// assigned through the array.
        /// </summary>
        public struct CountryEntry
        {
            public string Name;
            public string Code;

            /// <summary>
            /// The cell index within the 16 by 16 sprite grid, read by ComputeTexCoords. Values
            /// from 0 to 255 land inside the grid, and any other value makes the lookup fail.
            /// </summary>
            public short AtlasIndex;

            public CountryEntry(string title, string symbol, short spriteID)
            {
                this.Name = title;
                this.Code = symbol;

                this.AtlasIndex = spriteID;
            }
        }
    }
}
