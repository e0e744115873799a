/*
 * Registers button skins, slot-bound skins and icon skins on a GuiManager's skin store, and
 * separately fills five layout presets with fixed numbers. Every region in the skin work names the
 * same texture key, GetString4277, so all skins are cut from one sheet. ApplyButtonSkin loads that
 * sheet first. It then runs a fixed sequence for each skin: create or bind, then border, then
 * metrics, then optional colours. Each failure is logged and the run continues, and every failure
 * feeds one flag, so the caller gets a single bool for the whole run. ApplyDefaultSettings does
 * not depend on the skin work and writes straight into data.Layout.
 */
using System;
using App.Toolkit;
using Core;
using Engine;
using Resources;
using ColorRole = App.Screens2.Styles.QuadPart;

namespace App.Screens2
{
	/// <summary>
	/// Keeps no fields of its own. Both public methods work only on the GuiManager passed in.
	/// SkinSlots translates one-based slot names for the slot-bound half of ApplyButtonSkin.
	/// Neither method needs the other to have run first.
	/// </summary>
	public static class ButtonSkinBuilder
	{
        /// <summary>
        /// The older one-based slot names: Slot01 is sprite slot 0.
        /// </summary>
        private static class SkinSlots
        {
            /// <summary>
            /// The shift of one holds for all 35 constants, ending with Slot35 = Slot34.
            /// ApplyButtonSkin uses every constant exactly once, in ascending order, with one
            /// reset-and-bind block per constant. The class is private, so these names are visible
            /// only inside ButtonSkinBuilder.
            /// </summary>
            internal const Styles.SpriteSlot Slot01 = Styles.SpriteSlot.Slot0;
            internal const Styles.SpriteSlot Slot02 = Styles.SpriteSlot.Slot1;
            internal const Styles.SpriteSlot Slot03 = Styles.SpriteSlot.Slot2;
            internal const Styles.SpriteSlot Slot04 = Styles.SpriteSlot.Slot3;
            internal const Styles.SpriteSlot Slot05 = Styles.SpriteSlot.Slot4;
            internal const Styles.SpriteSlot Slot06 = Styles.SpriteSlot.Slot5;
            internal const Styles.SpriteSlot Slot07 = Styles.SpriteSlot.Slot6;
            internal const Styles.SpriteSlot Slot08 = Styles.SpriteSlot.Slot7;
            internal const Styles.SpriteSlot Slot09 = Styles.SpriteSlot.Slot8;
            internal const Styles.SpriteSlot Slot10 = Styles.SpriteSlot.Slot9;
            internal const Styles.SpriteSlot Slot11 = Styles.SpriteSlot.Slot10;
            internal const Styles.SpriteSlot Slot12 = Styles.SpriteSlot.Slot11;
            internal const Styles.SpriteSlot Slot13 = Styles.SpriteSlot.Slot12;
            internal const Styles.SpriteSlot Slot14 = Styles.SpriteSlot.Slot13;
            internal const Styles.SpriteSlot Slot15 = Styles.SpriteSlot.Slot14;
            internal const Styles.SpriteSlot Slot16 = Styles.SpriteSlot.Slot15;
            internal const Styles.SpriteSlot Slot17 = Styles.SpriteSlot.Slot16;
            internal const Styles.SpriteSlot Slot18 = Styles.SpriteSlot.Slot17;
            internal const Styles.SpriteSlot Slot19 = Styles.SpriteSlot.Slot18;
            internal const Styles.SpriteSlot Slot20 = Styles.SpriteSlot.Slot19;
            internal const Styles.SpriteSlot Slot21 = Styles.SpriteSlot.Slot20;
            internal const Styles.SpriteSlot Slot22 = Styles.SpriteSlot.Slot21;
            internal const Styles.SpriteSlot Slot23 = Styles.SpriteSlot.Slot22;
            internal const Styles.SpriteSlot Slot24 = Styles.SpriteSlot.Slot23;
            internal const Styles.SpriteSlot Slot25 = Styles.SpriteSlot.Slot24;
            internal const Styles.SpriteSlot Slot26 = Styles.SpriteSlot.Slot25;
            internal const Styles.SpriteSlot Slot27 = Styles.SpriteSlot.Slot26;
            internal const Styles.SpriteSlot Slot28 = Styles.SpriteSlot.Slot27;
            internal const Styles.SpriteSlot Slot29 = Styles.SpriteSlot.Slot28;
            internal const Styles.SpriteSlot Slot30 = Styles.SpriteSlot.Slot29;
            internal const Styles.SpriteSlot Slot31 = Styles.SpriteSlot.Slot30;
            internal const Styles.SpriteSlot Slot32 = Styles.SpriteSlot.Slot31;
            internal const Styles.SpriteSlot Slot33 = Styles.SpriteSlot.Slot32;
            internal const Styles.SpriteSlot Slot34 = Styles.SpriteSlot.Slot33;
            internal const Styles.SpriteSlot Slot35 = Styles.SpriteSlot.Slot34;
        }

        #region Methods

        /// <summary>
        /// Returns true only when no checked step reported failure. A prefix that is given is
        /// joined in front of the sheet path. A null prefix leaves the path as the string-table
        /// name alone, because C# concatenation treats a null string as empty. The two null guards
        /// are the only early exits. Past them, every load, create, bind, border, metrics and
        /// colour call runs even after an earlier one failed. A bad sheet therefore still produces
        /// a full series of logged errors and a false result, not a stop at the first problem.
        /// </summary>
        public static bool ApplyButtonSkin(GuiManager data, string prefix = null)
        {
            // A null manager is rejected before anything else runs, because every later step
            // dereferences data.Skins. The method returns before any other step, so this is the
            // only message logged in that case.
            if (data == null)
            {
                Log.LogError(StringTable.Text706());
                return false;
            }

            // Skins is checked on its own because the manager may exist without a skin store.
            // Without this guard, the first LoadTexture call would throw a NullReferenceException
            // instead of returning false.
            if (data.Skins == null)
            {
                Log.LogError(StringTable.GetString4276());
                return false;
            }

            // Dẫn đường dẫn vào thư mục sprite
            if (prefix != null && !prefix.EndsWith(StringTable.Text462()) && !prefix.EndsWith(StringTable.Text196()))
            {
                // Appends the Text196 suffix only when the prefix ends with neither Text462 nor
                // Text196. A prefix that already ends with either one is left as it is, so passing
                // an already-suffixed prefix does not stack a second suffix. The null test before
                // EndsWith is needed because EndsWith called on a null reference would throw.
                prefix += StringTable.Text196();
            }

            // Nạp hình ảnh
            Boolean hasErrors = false;
            // Loads the sheet under key GetString4277 from prefix + GetString4278. Every
            // CreateSkin and BindSkin below names that same key as its texture. The true flag and
            // CardPile.LoadMode.Immediate are passed through unchanged. A false return is logged
            // and recorded in hasErrors, but the skin definitions that follow still run against
            // the key.
            if (!data.Skins.LoadTexture(StringTable.GetString4277(), prefix + StringTable.GetString4278(), true, CardPile.LoadMode.Immediate))
            {
                Log.LogError(StringTable.GetString4279());
                hasErrors = true;
            }

            // CreateSkin is judged by a non-null return, not by a bool as the setter calls are. It
            // takes a skin name followed by four texture/region pairs. Here only the first pair
            // points at the sheet; the other three pass Text29 with an all-zero region, the
            // pattern most skins in this method follow. The region runs from 0.003 to 0.247 on
            // both axes, a 0.244 square inside the 0–0.25 corner cell.
            if (data.Skins.CreateSkin(StringTable.GetString4280(), StringTable.GetString4277(),
                new TexCoords(0.003f, 0.003f, 0.247f, 0.247f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                // Each step has its own string-table message, so the log shows which skin and
                // which call failed. The exceptions are the colour calls further down that share
                // one message per skin.
                Log.LogError(StringTable.GetString4281());
                hasErrors = true;
            }
            // SetBorder takes the skin by name, then two groups of an integer and two floats.
            // Across this file the integer is always 0, 1 or 2. Here both groups use 2, with
            // floats 0.09 and 9, then 0.088 and 5.7. The name must match the one just given to
            // CreateSkin, because nothing else in this method links the two calls.
            if (!data.Skins.SetBorder(StringTable.GetString4280(), 2,
                0.09f, 9f,
                2, 0.088f, 5.7f))
            {
                Log.LogError(StringTable.GetString4282());
                hasErrors = true;
            }
            // SetMetrics takes the name and three floats. In every call in this file the second
            // and third floats are equal. Here they are 4 and 4, after a first value of 8.
            if (!data.Skins.SetMetrics(StringTable.GetString4280(), 8f, 4f, 4f))
            {
                Log.LogError(StringTable.GetString4283());
                hasErrors = true;
            }
            // Same 0.003 left and 0.247 right edges as the previous skin, but the region starts at
            // 0.057 instead of 0.003 and stops at 0.2456. It is therefore 0.2456 − 0.057 ≈ 0.189
            // tall instead of 0.244. Its border differs from the first skin only in the last
            // float, 5 instead of 5.7, and its metrics 8, 4, 4 are the same.
            if (data.Skins.CreateSkin(StringTable.GetString4284(), StringTable.GetString4277(),
                new TexCoords(0.003f, 0.057f, 0.247f, 0.2456f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4285());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4284(), 2,
                0.09f, 9f,
                2, 0.088f, 5f))
            {
                Log.LogError(StringTable.GetString4286());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4284(), 8f, 4f, 4f))
            {
                Log.LogError(StringTable.GetString4287());
                hasErrors = true;
            }
            // Taken from the next cell along, x 0.256–0.495, about 0.239 across. Both border
            // groups are identical (2, 0.18, 12). The metrics 4, 2, 2 are half of the 8, 4, 4 used
            // by the two skins above.
            if (data.Skins.CreateSkin(StringTable.GetString4288(), StringTable.GetString4277(),
                new TexCoords(0.256f, 0.0035f, 0.495f, 0.2445f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4289());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4288(), 2,
                0.18f, 12f,
                2, 0.18f, 12f))
            {
                Log.LogError(StringTable.GetString4290());
                hasErrors = true;
            }
            // Halving every metric keeps the rule that the second and third values match: 2 and 2
            // here.
            if (!data.Skins.SetMetrics(StringTable.GetString4288(), 4f, 2f, 2f))
            {
                Log.LogError(StringTable.GetString4291());
                hasErrors = true;
            }
            // The region starts at exactly 0 on the first axis, not at a small inset like the
            // skins above. This is the first skin that also gets a colour, set after its border
            // and metrics.
            if (data.Skins.CreateSkin(StringTable.GetString4292(), StringTable.GetString4277(),
                new TexCoords(0f, 0.002f, 0.2485f, 0.248f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4293());
                hasErrors = true;
            }
            // The two border groups are close but not equal: 0.073 and 6.3 in the first, 0.068 and
            // 4.1 in the second.
            if (!data.Skins.SetBorder(StringTable.GetString4292(), 2,
                0.073f, 6.3f,
                2, 0.068f, 4.1f))
            {
                Log.LogError(StringTable.GetString4294());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4292(), 4f, 2f, 2f))
            {
                Log.LogError(StringTable.GetString4295());
                hasErrors = true;
            }
            // SetColor takes the name, a ColorRole (the alias for Styles.QuadPart) and four
            // floats. Here the first three floats are all 0.597 and the fourth is 1. Only the
            // Normal role is set; this method never touches the other roles of this skin.
            if (!data.Skins.SetColor(StringTable.GetString4292(),
                ColorRole.Normal, 0.597f, 0.597f,
                0.597f, 1f))
            {
                Log.LogError(StringTable.GetString4296());
                hasErrors = true;
            }
            // A small region: 0.7265 − 0.649 = 0.0775 across and 0.8506 − 0.774 = 0.0766 down, far
            // smaller than the quarter-sheet cells above. Its metrics are all zero, as they are
            // for most of the small-region skins that follow.
            if (data.Skins.CreateSkin(StringTable.GetString4297(), StringTable.GetString4277(),
                new TexCoords(0.649f, 0.774f, 0.7265f, 0.8506f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4298());
                hasErrors = true;
            }
            // This border is much larger relative to the region than the borders above: 0.4 and 14
            // in the first group, 0.3 and 12 in the second.
            if (!data.Skins.SetBorder(StringTable.GetString4297(), 2,
                0.4f, 14f,
                2, 0.3f, 12f))
            {
                Log.LogError(StringTable.GetString4299());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4297(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4300());
                hasErrors = true;
            }
            // Nearly the same region as the previous skin (0.726 and 0.851 against 0.7265 and
            // 0.8506), with the same zero metrics. The two differ mainly in border: 0.08/3 and
            // 0.09/3 here, against 0.4/14 and 0.3/12. Slot32 later binds exactly this region
            // again.
            if (data.Skins.CreateSkin(StringTable.GetString4301(), StringTable.GetString4277(),
                new TexCoords(0.649f, 0.774f, 0.726f, 0.851f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4302());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4301(), 2,
                0.08f, 3f,
                2, 0.09f, 3f))
            {
                Log.LogError(StringTable.GetString4303());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4301(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4304());
                hasErrors = true;
            }
            // This region lies inside the previous two: 0.6615–0.7105 by 0.784–0.841, about 0.0125
            // in from the left and 0.01 in from the top. Both border groups are 1 with zero
            // floats, a form shared only with Icon01 below.
            if (data.Skins.CreateSkin(StringTable.GetString4305(), StringTable.GetString4277(),
                new TexCoords(0.6615f, 0.784f, 0.7105f, 0.841f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4306());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4305(), 1,
                0f, 0f,
                1, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4307());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4305(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4308());
                hasErrors = true;
            }
            // Covers almost all of the corner cell, inset by about 0.004 on each side: 0.0045 to
            // 0.2453 on the first axis and 0.004 to 0.2455 on the second.
            if (data.Skins.CreateSkin(StringTable.GetString4309(), StringTable.GetString4277(),
                new TexCoords(0.0045f, 0.004f, 0.2453f, 0.2455f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4310());
                hasErrors = true;
            }
            // Small border values (0.061/3.2 and 0.065/3) with zero metrics. This separates it
            // from the first skin, whose region is nearly the same.
            if (!data.Skins.SetBorder(StringTable.GetString4309(), 2,
                0.061f, 3.2f,
                2, 0.065f, 3f))
            {
                Log.LogError(StringTable.GetString4311());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4309(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4312());
                hasErrors = true;
            }
            // A thin strip: nearly full cell width, 0.001–0.249, but only 0.369 − 0.3145 = 0.0545
            // deep. Its border groups use different integers, 2 and then 1, with 0.04/3 and
            // 0.18/3. Slot26 later binds almost the same strip with the same border floats but 2
            // in both integers.
            if (data.Skins.CreateSkin(StringTable.GetString4313(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.3145f, 0.249f, 0.369f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4314());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4313(), 2,
                0.04f, 3f,
                1, 0.18f, 3f))
            {
                Log.LogError(StringTable.GetString4315());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4313(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4316());
                hasErrors = true;
            }
            // The border groups differ sharply here: 1, 0.43, 19 in the first and 2, 0.03, 1 in
            // the second. Metrics stay zero.
            if (data.Skins.CreateSkin(StringTable.GetString4317(), StringTable.GetString4277(),
                new TexCoords(0.7835f, 0.7755f, 0.843f, 0.851f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4318());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4317(), 1,
                0.43f, 19f,
                2, 0.03f, 1f))
            {
                Log.LogError(StringTable.GetString4319());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4317(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4320());
                hasErrors = true;
            }
            // The colour keeps the first three floats at 1 and lowers the fourth to 0.303, unlike
            // the earlier coloured skin, which kept the fourth at 1.
            if (!data.Skins.SetColor(StringTable.GetString4317(),
                ColorRole.Normal, 1f, 1f,
                1f, 0.303f))
            {
                Log.LogError(StringTable.GetString4321());
                hasErrors = true;
            }
            // Text1909 is the first named skin to fill all four texture/region pairs, each with a
            // different band of one column, x 0.752–0.998. The bands start at 0.005, 0.0675, 0.13
            // and 0.1925. Each is about 0.053 deep and starts 0.0625 after the previous one
            // (0.0675 − 0.005), so the four are evenly spaced. Slot28 later binds almost the same
            // four bands.
            if (data.Skins.CreateSkin(StringTable.Text1909(), StringTable.GetString4277(),
                new TexCoords(0.752f, 0.005f, 0.998f, 0.058f),
                StringTable.GetString4277(), new TexCoords(0.752f, 0.0675f, 0.998f, 0.1205f),
                StringTable.GetString4277(), new TexCoords(0.752f, 0.13f, 0.998f, 0.183f),
                StringTable.GetString4277(), new TexCoords(0.752f, 0.1925f, 0.998f, 0.246f)) == null)
            {
                Log.LogError(StringTable.GetString4322());
                hasErrors = true;
            }
            // First group 2, 0.11, 6 and second group 2, 0.28, 4. Slot28 uses slightly larger
            // values in the same pattern (0.122/7.5 and 0.335/4.8).
            if (!data.Skins.SetBorder(StringTable.Text1909(), 2,
                0.11f, 6f,
                2, 0.28f, 4f))
            {
                Log.LogError(StringTable.GetString4323());
                hasErrors = true;
            }
            // The metrics 6, 1.75, 1.75 are repeated exactly by Slot28.
            if (!data.Skins.SetMetrics(StringTable.Text1909(), 6f, 1.75f, 1.75f))
            {
                Log.LogError(StringTable.GetString4324());
                hasErrors = true;
            }
            // Two roles get colours: Normal at 0.874 and Pressed at 0.81 on the first three
            // floats. Both failures log the same GetString4325 message, so the log alone does not
            // tell which of the two calls failed.
            if (!data.Skins.SetColor(StringTable.Text1909(),
                ColorRole.Normal, 0.874f, 0.874f,
                0.874f, 1f))
            {
                Log.LogError(StringTable.GetString4325());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(StringTable.Text1909(),
                ColorRole.Pressed, 0.81f, 0.81f,
                0.81f, 1f))
            {
                Log.LogError(StringTable.GetString4325());
                hasErrors = true;
            }
            // Four pairs again, but the first and fourth regions are identical (0.375–0.436). The
            // second sits just before them (0.313–0.374) and the third just after (0.44–0.499).
            // The second region also starts at 0.502 where the others start at 0.501.
            if (data.Skins.CreateSkin(StringTable.GetString4326(), StringTable.GetString4277(),
                new TexCoords(0.501f, 0.375f, 0.749f, 0.436f),
                StringTable.GetString4277(), new TexCoords(0.502f, 0.313f, 0.749f, 0.374f),
                StringTable.GetString4277(), new TexCoords(0.501f, 0.44f, 0.749f, 0.499f),
                StringTable.GetString4277(), new TexCoords(0.501f, 0.375f, 0.749f, 0.436f)) == null)
            {
                Log.LogError(StringTable.GetString4327());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4326(), 2,
                0.04f, 4f,
                2, 0.07f, 2f))
            {
                Log.LogError(StringTable.GetString4328());
                hasErrors = true;
            }
            // Metrics 2, 1.8, 1.8, the same as Slot31 later, which also shares this skin's
            // Disabled colour.
            if (!data.Skins.SetMetrics(StringTable.GetString4326(), 2f, 1.8f, 1.8f))
            {
                Log.LogError(StringTable.GetString4329());
                hasErrors = true;
            }
            // Only the Disabled role is coloured, at 0.475 on the first three floats with 1 as the
            // fourth.
            if (!data.Skins.SetColor(StringTable.GetString4326(),
                ColorRole.Disabled, 0.475f, 0.475f,
                0.475f, 1f))
            {
                Log.LogError(StringTable.GetString4330());
                hasErrors = true;
            }
            // A 0.118 square: 0.997 − 0.879 across and 0.87 − 0.752 down. The second border group
            // is 0, 0, 0 while the first is 2, 0.12, 3.
            if (data.Skins.CreateSkin(StringTable.GetString4331(), StringTable.GetString4277(),
                new TexCoords(0.879f, 0.752f, 0.997f, 0.87f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4332());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString4331(), 2,
                0.12f, 3f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4333());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4331(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4334());
                hasErrors = true;
            }
            // A strip 0.254–0.31 deep across the corner cell. It sits just before the 0.3145–0.369
            // strip used by GetString4313.
            if (data.Skins.CreateSkin(StringTable.GetString4335(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.254f, 0.249f, 0.31f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4336());
                hasErrors = true;
            }
            // A mixed border: 2, 0.18, 12 in the first group and 2, 0.25, 5 in the second. The
            // metrics are 4, 2, 2.
            if (!data.Skins.SetBorder(StringTable.GetString4335(), 2,
                0.18f, 12f,
                2, 0.25f, 5f))
            {
                Log.LogError(StringTable.GetString4337());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString4335(), 4f, 2f, 2f))
            {
                Log.LogError(StringTable.GetString4338());
                hasErrors = true;
            }
            if (data.Skins.CreateSkin(StringTable.GetString4339(), StringTable.GetString4277(),
                new TexCoords(0.02f, 0.311f, 0.23f, 0.251f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)) == null)
            {
                Log.LogError(StringTable.GetString4340());
                hasErrors = true;
            }
            // Both border groups start with 0: the first carries 0.04 and 3, the second is all
            // zeros.
            if (!data.Skins.SetBorder(StringTable.GetString4339(), 0,
                0.04f, 3f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4341());
                hasErrors = true;
            }
            // The first metric is 0.001 rather than a round value. The equal pair is zero.
            if (!data.Skins.SetMetrics(StringTable.GetString4339(), 0.001f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4342());
                hasErrors = true;
            }

            // From here on, skins are tied to sprite slots. Each block first calls ResetSlot,
            // whose result is not checked, and then BindSkin, which takes the slot as well as the
            // name. Later calls in the block use the name for SetBorder and SetMetrics but the
            // slot for SetColor, so the name and slot in one block must stay paired. Slot01 uses
            // the 0.001–0.249 square.
            data.Skins.ResetSlot(SkinSlots.Slot01);
            // BindSkin reports through a bool rather than the null return CreateSkin uses. The
            // logging and flag handling are the same.
            if (!data.Skins.BindSkin(SkinSlots.Slot01, StringTable.GetString2958(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.001f, 0.249f, 0.249f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4343());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2958(), 2,
                0.1f, 6f,
                2, 0.14f, 6f))
            {
                Log.LogError(StringTable.GetString4344());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2958(), 4f, 2f, 2f))
            {
                Log.LogError(StringTable.GetString4345());
                hasErrors = true;
            }

            // Slot02 is a strip 0.318–0.369 deep. Its metrics 4, 0, 0 leave only the first value
            // non-zero, and its border pairs 0.04/5 with 0.1/3.
            data.Skins.ResetSlot(SkinSlots.Slot02);
            if (!data.Skins.BindSkin(SkinSlots.Slot02, StringTable.GetString2960(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.318f, 0.249f, 0.369f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4346());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2960(), 2,
                0.04f, 5f,
                2, 0.1f, 3f))
            {
                Log.LogError(StringTable.GetString4347());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2960(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4348());
                hasErrors = true;
            }

            // Slot03 passes the same region, 0.001–0.249 by 0.438–0.498, in all four pairs. Within
            // this block, the three colour calls below are the only per-role differences set.
            data.Skins.ResetSlot(SkinSlots.Slot03);
            if (!data.Skins.BindSkin(SkinSlots.Slot03, StringTable.GetString2962(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.438f, 0.249f, 0.498f),
                StringTable.GetString4277(), new TexCoords(0.001f, 0.438f, 0.249f, 0.498f),
                StringTable.GetString4277(), new TexCoords(0.001f, 0.438f, 0.249f, 0.498f),
                StringTable.GetString4277(), new TexCoords(0.001f, 0.438f, 0.249f, 0.498f)))
            {
                Log.LogError(StringTable.GetString4349());
                hasErrors = true;
            }
            // The second border group is all zeros here, while the first group is 2, 0.09, 6.
            if (!data.Skins.SetBorder(StringTable.GetString2962(), 2,
                0.09f, 6f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4350());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2962(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4351());
                hasErrors = true;
            }
            // SetColor here takes the slot, not the name. Normal and Disabled keep the first three
            // floats equal (0.865 and 0.452). Pressed is 0.974, 0.962, 1, the only colour call in
            // this method whose first three floats differ. All three calls share failure message
            // GetString4352.
            if (!data.Skins.SetColor(SkinSlots.Slot03,
                ColorRole.Normal, 0.865f, 0.865f,
                0.865f, 1f))
            {
                Log.LogError(StringTable.GetString4352());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot03,
                ColorRole.Pressed, 0.974f, 0.962f,
                1f, 1f))
            {
                Log.LogError(StringTable.GetString4352());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot03,
                ColorRole.Disabled, 0.452f, 0.452f,
                0.452f, 1f))
            {
                Log.LogError(StringTable.GetString4352());
                hasErrors = true;
            }

            // Slot04 uses the same square as Slot01, but with border 0.09/5 and 0.09/3 and
            // all-zero metrics.
            data.Skins.ResetSlot(SkinSlots.Slot04);
            if (!data.Skins.BindSkin(SkinSlots.Slot04, StringTable.GetString2964(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.001f, 0.249f, 0.249f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4353());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2964(), 2,
                0.09f, 5f,
                2, 0.09f, 3f))
            {
                Log.LogError(StringTable.GetString4354());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2964(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4355());
                hasErrors = true;
            }

            // Slot05 repeats Slot01 exactly: same region, same border (2, 0.1, 6 / 2, 0.14, 6) and
            // same metrics (4, 2, 2). Only the name and slot differ, so editing one block does not
            // change the other.
            data.Skins.ResetSlot(SkinSlots.Slot05);
            if (!data.Skins.BindSkin(SkinSlots.Slot05, StringTable.GetString2966(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.001f, 0.249f, 0.249f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4356());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2966(), 2,
                0.1f, 6f,
                2, 0.14f, 6f))
            {
                Log.LogError(StringTable.GetString4357());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2966(), 4f, 2f, 2f))
            {
                Log.LogError(StringTable.GetString4358());
                hasErrors = true;
            }

            // Slot06 repeats one region, 0.502–0.618 by 0.882–0.994 (0.116 by 0.112), in all four
            // pairs. It is one of only two slots here coloured for all four roles; the other is
            // Slot07.
            data.Skins.ResetSlot(SkinSlots.Slot06);
            if (!data.Skins.BindSkin(SkinSlots.Slot06, StringTable.GetString2968(), StringTable.GetString4277(),
                new TexCoords(0.502f, 0.882f, 0.618f, 0.994f),
                StringTable.GetString4277(), new TexCoords(0.502f, 0.882f, 0.618f, 0.994f),
                StringTable.GetString4277(), new TexCoords(0.502f, 0.882f, 0.618f, 0.994f),
                StringTable.GetString4277(), new TexCoords(0.502f, 0.882f, 0.618f, 0.994f)))
            {
                Log.LogError(StringTable.GetString4359());
                hasErrors = true;
            }
            // A first group of 1 with zero floats and an all-zero second group. Slot07 uses the
            // same border and zero metrics.
            if (!data.Skins.SetBorder(StringTable.GetString2968(), 1,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4360());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2968(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4361());
                hasErrors = true;
            }
            // The four roles get 0.829 (Normal), 1 (Hover), 0.846 (Pressed) and 0.558 (Disabled)
            // on the first three floats. Hover is the highest and Disabled the lowest. All four
            // calls share message GetString4362.
            if (!data.Skins.SetColor(SkinSlots.Slot06,
                ColorRole.Normal, 0.829f, 0.829f,
                0.829f, 1f))
            {
                Log.LogError(StringTable.GetString4362());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot06,
                ColorRole.Hover, 1f, 1f,
                1f, 1f))
            {
                Log.LogError(StringTable.GetString4362());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot06,
                ColorRole.Pressed, 0.846f, 0.846f,
                0.846f, 1f))
            {
                Log.LogError(StringTable.GetString4362());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot06,
                ColorRole.Disabled, 0.558f, 0.558f,
                0.558f, 1f))
            {
                Log.LogError(StringTable.GetString4362());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot07);
            // Slot07 takes the neighbouring region, 0.631–0.748, with the same 0.882–0.994 span as
            // Slot06. Its colours follow the same order: 0.883, 1, 0.892, 0.533.
            if (!data.Skins.BindSkin(SkinSlots.Slot07, StringTable.GetString2970(), StringTable.GetString4277(),
                new TexCoords(0.631f, 0.882f, 0.748f, 0.994f),
                StringTable.GetString4277(), new TexCoords(0.631f, 0.882f, 0.748f, 0.994f),
                StringTable.GetString4277(), new TexCoords(0.631f, 0.882f, 0.748f, 0.994f),
                StringTable.GetString4277(), new TexCoords(0.631f, 0.882f, 0.748f, 0.994f)))
            {
                Log.LogError(StringTable.GetString4363());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2970(), 1,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4364());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2970(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4365());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot07,
                ColorRole.Normal, 0.883f, 0.883f,
                0.883f, 1f))
            {
                Log.LogError(StringTable.GetString4366());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot07,
                ColorRole.Hover, 1f, 1f,
                1f, 1f))
            {
                Log.LogError(StringTable.GetString4366());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot07,
                ColorRole.Pressed, 0.892f, 0.892f,
                0.892f, 1f))
            {
                Log.LogError(StringTable.GetString4366());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot07,
                ColorRole.Disabled, 0.533f, 0.533f,
                0.533f, 1f))
            {
                Log.LogError(StringTable.GetString4366());
                hasErrors = true;
            }

            // Slot08 and Slot09 take neighbouring 0.123 squares in the 0.876–0.999 band
            // (0.751–0.874 and 0.876–0.999). Both set every border and metric value to zero.
            data.Skins.ResetSlot(SkinSlots.Slot08);
            if (!data.Skins.BindSkin(SkinSlots.Slot08, StringTable.GetString2972(), StringTable.GetString4277(),
                new TexCoords(0.751f, 0.876f, 0.874f, 0.999f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4367());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2972(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4368());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2972(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4369());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot09);
            if (!data.Skins.BindSkin(SkinSlots.Slot09, StringTable.GetString2974(), StringTable.GetString4277(),
                new TexCoords(0.876f, 0.876f, 0.999f, 0.999f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4370());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2974(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4371());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2974(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4372());
                hasErrors = true;
            }

            // Slot10 repeats one region, 0.506–0.619 by 0.504–0.563, in all four pairs, with an
            // all-zero border.
            data.Skins.ResetSlot(SkinSlots.Slot10);
            if (!data.Skins.BindSkin(SkinSlots.Slot10, StringTable.GetString2976(), StringTable.GetString4277(),
                new TexCoords(0.506f, 0.504f, 0.619f, 0.563f),
                StringTable.GetString4277(), new TexCoords(0.506f, 0.504f, 0.619f, 0.563f),
                StringTable.GetString4277(), new TexCoords(0.506f, 0.504f, 0.619f, 0.563f),
                StringTable.GetString4277(), new TexCoords(0.506f, 0.504f, 0.619f, 0.563f)))
            {
                Log.LogError(StringTable.GetString4373());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2976(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4374());
                hasErrors = true;
            }
            // Metrics 0, 0.5, 0.5: the first value can be zero while the equal pair is not.
            if (!data.Skins.SetMetrics(StringTable.GetString2976(), 0f, 0.5f, 0.5f))
            {
                Log.LogError(StringTable.GetString4375());
                hasErrors = true;
            }
            // Three roles are coloured, 0.933, 0.907 and 0.716. Hover is left unset. All three
            // share message GetString4376.
            if (!data.Skins.SetColor(SkinSlots.Slot10,
                ColorRole.Normal, 0.933f, 0.933f,
                0.933f, 1f))
            {
                Log.LogError(StringTable.GetString4376());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot10,
                ColorRole.Pressed, 0.907f, 0.907f,
                0.907f, 1f))
            {
                Log.LogError(StringTable.GetString4376());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot10,
                ColorRole.Disabled, 0.716f, 0.716f,
                0.716f, 1f))
            {
                Log.LogError(StringTable.GetString4376());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot11);
            // Slot11 fills only the first and fourth pairs, both with the same region, and leaves
            // the middle two as Text29 with zero regions. No other block in this method uses that
            // mix.
            if (!data.Skins.BindSkin(SkinSlots.Slot11, StringTable.GetString2978(), StringTable.GetString4277(),
                new TexCoords(0.501f, 0.128f, 0.749f, 0.185f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.GetString4277(), new TexCoords(0.501f, 0.128f, 0.749f, 0.185f)))
            {
                Log.LogError(StringTable.GetString4377());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2978(), 2,
                0.08f, 6f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4378());
                hasErrors = true;
            }
            // Metrics 2.5, 0.75, 0.75, and only Disabled is coloured below, at 0.443.
            if (!data.Skins.SetMetrics(StringTable.GetString2978(), 2.5f, 0.75f, 0.75f))
            {
                Log.LogError(StringTable.GetString4379());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot11,
                ColorRole.Disabled, 0.443f, 0.443f,
                0.443f, 1f))
            {
                Log.LogError(StringTable.GetString4380());
                hasErrors = true;
            }

            // Slot12 puts zeros in the first border group and its values in the second (2, 0.15,
            // 4), the reverse of most blocks. Slot13 and Slot21 do the same.
            data.Skins.ResetSlot(SkinSlots.Slot12);
            if (!data.Skins.BindSkin(SkinSlots.Slot12, StringTable.GetString2980(), StringTable.GetString4277(),
                new TexCoords(0.628f, 0.508f, 0.682f, 0.616f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4381());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2980(), 0,
                0f, 0f,
                2, 0.15f, 4f))
            {
                Log.LogError(StringTable.GetString4382());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2980(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4383());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot13);
            // Slot13's region is narrow and long: 0.746 − 0.688 = 0.058 across against 0.747 −
            // 0.507 = 0.24 down. Slot21 binds almost the same column (0.691–0.743 by 0.508–0.745).
            if (!data.Skins.BindSkin(SkinSlots.Slot13, StringTable.GetString2982(), StringTable.GetString4277(),
                new TexCoords(0.688f, 0.507f, 0.746f, 0.747f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4384());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2982(), 0,
                0f, 0f,
                2, 0.14f, 13f))
            {
                Log.LogError(StringTable.GetString4385());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2982(), 2f, 0.65f, 0.65f))
            {
                Log.LogError(StringTable.GetString4386());
                hasErrors = true;
            }

            // Slot14, Slot15 and Slot16 take three pieces of the same 0.001–0.249 width, with
            // spans 0.025–0.226, 0.001–0.024 and 0.22–0.248. All three share border 2, 0.08, 4 /
            // 0, 0, 0 and metrics 4, 0, 0.
            data.Skins.ResetSlot(SkinSlots.Slot14);
            if (!data.Skins.BindSkin(SkinSlots.Slot14, StringTable.GetString2984(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.025f, 0.249f, 0.226f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4387());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2984(), 2,
                0.08f, 4f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4388());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2984(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4389());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot15);
            if (!data.Skins.BindSkin(SkinSlots.Slot15, StringTable.GetString2986(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.001f, 0.249f, 0.024f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4390());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2986(), 2,
                0.08f, 4f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4391());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2986(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4392());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot16);
            if (!data.Skins.BindSkin(SkinSlots.Slot16, StringTable.GetString2988(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.22f, 0.249f, 0.248f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4393());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2988(), 2,
                0.08f, 4f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4394());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2988(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4395());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot17);
            // Slot17 has the same border as Slot14 to Slot16 but all-zero metrics. Its strip is
            // 0.445–0.494 in the 0.501–0.749 column.
            if (!data.Skins.BindSkin(SkinSlots.Slot17, StringTable.GetString2990(), StringTable.GetString4277(),
                new TexCoords(0.501f, 0.445f, 0.749f, 0.494f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4396());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2990(), 2,
                0.08f, 4f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4397());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2990(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4398());
                hasErrors = true;
            }

            // Slot18 and Slot19 sit side by side in the 0.563–0.624 band, at 0.561–0.625 and
            // 0.499–0.562. Each has every border and metric value set to zero.
            data.Skins.ResetSlot(SkinSlots.Slot18);
            if (!data.Skins.BindSkin(SkinSlots.Slot18, StringTable.GetString2992(), StringTable.GetString4277(),
                new TexCoords(0.561f, 0.563f, 0.625f, 0.624f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4399());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2992(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4400());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2992(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4401());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot19);
            if (!data.Skins.BindSkin(SkinSlots.Slot19, StringTable.GetString2994(), StringTable.GetString4277(),
                new TexCoords(0.499f, 0.563f, 0.562f, 0.624f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4402());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2994(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4403());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2994(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4404());
                hasErrors = true;
            }

            // Slot20 repeats one region in all four pairs and colours only Disabled, at 0.69. Its
            // border 2, 0.18, 12 / 0, 0, 0 and metrics 4, 0, 0 are shared by Slot22 through
            // Slot25.
            data.Skins.ResetSlot(SkinSlots.Slot20);
            if (!data.Skins.BindSkin(SkinSlots.Slot20, StringTable.GetString2996(), StringTable.GetString4277(),
                new TexCoords(0.015f, 0.267f, 0.234f, 0.296f),
                StringTable.GetString4277(), new TexCoords(0.015f, 0.267f, 0.234f, 0.296f),
                StringTable.GetString4277(), new TexCoords(0.015f, 0.267f, 0.234f, 0.296f),
                StringTable.GetString4277(), new TexCoords(0.015f, 0.267f, 0.234f, 0.296f)))
            {
                Log.LogError(StringTable.GetString4405());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString2996(), 2,
                0.18f, 12f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4406());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2996(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4407());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot20,
                ColorRole.Disabled, 0.69f, 0.69f,
                0.69f, 1f))
            {
                Log.LogError(StringTable.GetString4408());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot21);
            if (!data.Skins.BindSkin(SkinSlots.Slot21, StringTable.GetString2998(), StringTable.GetString4277(),
                new TexCoords(0.691f, 0.508f, 0.743f, 0.745f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4409());
                hasErrors = true;
            }
            // Only the second border group is set, at 1, 0.21, 4.
            if (!data.Skins.SetBorder(StringTable.GetString2998(), 0,
                0f, 0f,
                1, 0.21f, 4f))
            {
                Log.LogError(StringTable.GetString4410());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString2998(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4411());
                hasErrors = true;
            }
            // The first three floats are 1 and the fourth is 0.339, close to the 0.303 of skin
            // GetString4317.
            if (!data.Skins.SetColor(SkinSlots.Slot21,
                ColorRole.Normal, 1f, 1f,
                1f, 0.339f))
            {
                Log.LogError(StringTable.GetString4412());
                hasErrors = true;
            }

            // Slot22 through Slot25 each bind a single region and colour only Normal. The first
            // three floats are 0.545, 0.727, 1 and 0.379 respectively, so those colours and the
            // regions are what set the four apart.
            data.Skins.ResetSlot(SkinSlots.Slot22);
            if (!data.Skins.BindSkin(SkinSlots.Slot22, StringTable.GetString3000(), StringTable.GetString4277(),
                new TexCoords(0.501f, 0.32f, 0.749f, 0.369f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4413());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3000(), 2,
                0.18f, 12f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4414());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3000(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4415());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot22,
                ColorRole.Normal, 0.545f, 0.545f,
                0.545f, 1f))
            {
                Log.LogError(StringTable.GetString4416());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot23);
            if (!data.Skins.BindSkin(SkinSlots.Slot23, StringTable.GetString3002(), StringTable.GetString4277(),
                new TexCoords(0.501f, 0.258f, 0.749f, 0.305f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4417());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3002(), 2,
                0.18f, 12f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4418());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3002(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4419());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot23,
                ColorRole.Normal, 0.727f, 0.727f,
                0.727f, 1f))
            {
                Log.LogError(StringTable.GetString4420());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot24);
            // Slot24 sets all four floats to 1, the only one of Slot22 to Slot25 with that colour.
            if (!data.Skins.BindSkin(SkinSlots.Slot24, StringTable.GetString3004(), StringTable.GetString4277(),
                new TexCoords(0.501f, 0.317f, 0.749f, 0.37f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4421());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3004(), 2,
                0.18f, 12f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4422());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3004(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4423());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot24,
                ColorRole.Normal, 1f, 1f,
                1f, 1f))
            {
                Log.LogError(StringTable.GetString4424());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot25);
            // Slot25's region is 0.02–0.212 by 0.027–0.089, inside the corner cell rather than the
            // 0.501–0.749 column that Slot22 to Slot24 use.
            if (!data.Skins.BindSkin(SkinSlots.Slot25, StringTable.GetString3006(), StringTable.GetString4277(),
                new TexCoords(0.02f, 0.027f, 0.212f, 0.089f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4425());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3006(), 2,
                0.18f, 12f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4426());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3006(), 4f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4427());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot25,
                ColorRole.Normal, 0.379f, 0.379f,
                0.379f, 1f))
            {
                Log.LogError(StringTable.GetString4428());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot26);
            // Slot26 binds nearly the GetString4313 strip with border 0.04/3 and 0.18/3. Its first
            // metric is 4.025 rather than 4.
            if (!data.Skins.BindSkin(SkinSlots.Slot26, StringTable.GetString3008(), StringTable.GetString4277(),
                new TexCoords(0.001f, 0.313f, 0.249f, 0.369f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4429());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3008(), 2,
                0.04f, 3f,
                2, 0.18f, 3f))
            {
                Log.LogError(StringTable.GetString4430());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3008(), 4.025f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4431());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot27);
            // Slot27 uses nearly the region of skin GetString4284, 0–0.249 by 0.057–0.246. Its
            // first metric is 4.011, and its second border group is 2, 0.24, 11.
            if (!data.Skins.BindSkin(SkinSlots.Slot27, StringTable.GetString3010(), StringTable.GetString4277(),
                new TexCoords(0f, 0.057f, 0.249f, 0.246f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4432());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3010(), 2,
                0.18f, 12f,
                2, 0.24f, 11f))
            {
                Log.LogError(StringTable.GetString4433());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3010(), 4.011f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4434());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot28);
            // Slot28 matches Text1909's first three bands up to rounding, but its fourth region
            // widens to the full 0.75–1 span at 0.19–0.247. Its colours repeat Text1909's Normal
            // 0.874 and Pressed 0.81.
            if (!data.Skins.BindSkin(SkinSlots.Slot28, StringTable.GetString3012(), StringTable.GetString4277(),
                new TexCoords(0.752f, 0.005f, 0.998f, 0.058f),
                StringTable.GetString4277(), new TexCoords(0.752f, 0.068f, 0.998f, 0.121f),
                StringTable.GetString4277(), new TexCoords(0.752f, 0.13f, 0.998f, 0.183f),
                StringTable.GetString4277(), new TexCoords(0.75f, 0.19f, 1f, 0.247f)))
            {
                Log.LogError(StringTable.GetString4435());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3012(), 2,
                0.122f, 7.5f,
                2, 0.335f, 4.8f))
            {
                Log.LogError(StringTable.GetString4436());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3012(), 6f, 1.75f, 1.75f))
            {
                Log.LogError(StringTable.GetString4437());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot28,
                ColorRole.Normal, 0.874f, 0.874f,
                0.874f, 1f))
            {
                Log.LogError(StringTable.GetString4438());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot28,
                ColorRole.Pressed, 0.81f, 0.81f,
                0.81f, 1f))
            {
                Log.LogError(StringTable.GetString4438());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot29);
            // In Slot29, the first, second and fourth pairs share region 0.25–0.311, and only the
            // third moves to 0.312–0.374. Slot30 follows the same layout one band further on
            // (0.377–0.436, then 0.439–0.498 in the third pair).
            if (!data.Skins.BindSkin(SkinSlots.Slot29, StringTable.GetString3014(), StringTable.GetString4277(),
                new TexCoords(0.503f, 0.25f, 0.746f, 0.311f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.25f, 0.746f, 0.311f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.312f, 0.746f, 0.374f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.25f, 0.746f, 0.311f)))
            {
                Log.LogError(StringTable.GetString4439());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3014(), 2,
                0.04f, 5f,
                2, 0.14f, 5f))
            {
                Log.LogError(StringTable.GetString4440());
                hasErrors = true;
            }
            // Metrics 0, 2, 2, with border 0.04/5 and 0.14/5.
            if (!data.Skins.SetMetrics(StringTable.GetString3014(), 0f, 2f, 2f))
            {
                Log.LogError(StringTable.GetString4441());
                hasErrors = true;
            }
            // Normal is 0.837, Hover is 1 and Disabled is 0.625. Pressed is left unset, and all
            // three calls share message GetString4442.
            if (!data.Skins.SetColor(SkinSlots.Slot29,
                ColorRole.Normal, 0.837f, 0.837f,
                0.837f, 1f))
            {
                Log.LogError(StringTable.GetString4442());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot29,
                ColorRole.Hover, 1f, 1f,
                1f, 1f))
            {
                Log.LogError(StringTable.GetString4442());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot29,
                ColorRole.Disabled, 0.625f, 0.625f,
                0.625f, 1f))
            {
                Log.LogError(StringTable.GetString4442());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot30);
            if (!data.Skins.BindSkin(SkinSlots.Slot30, StringTable.GetString3016(), StringTable.GetString4277(),
                new TexCoords(0.503f, 0.377f, 0.746f, 0.436f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.377f, 0.746f, 0.436f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.439f, 0.746f, 0.498f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.377f, 0.746f, 0.436f)))
            {
                Log.LogError(StringTable.GetString4443());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3016(), 2,
                0.08f, 8f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4444());
                hasErrors = true;
            }
            // Metrics 2, 1.05, 1.05. Below, only Hover (0.925) and Disabled (0.543) are coloured;
            // Normal is not.
            if (!data.Skins.SetMetrics(StringTable.GetString3016(), 2f, 1.05f, 1.05f))
            {
                Log.LogError(StringTable.GetString4445());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot30,
                ColorRole.Hover, 0.925f, 0.925f,
                0.925f, 1f))
            {
                Log.LogError(StringTable.GetString4446());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot30,
                ColorRole.Disabled, 0.543f, 0.543f,
                0.543f, 1f))
            {
                Log.LogError(StringTable.GetString4446());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot31);
            // In Slot31, the first and fourth pairs share 0.379–0.434, and the second and third
            // share 0.442–0.496. Its border mixes 2, 0.09, 6 with 1, 0.18, 3.
            if (!data.Skins.BindSkin(SkinSlots.Slot31, StringTable.GetString3018(), StringTable.GetString4277(),
                new TexCoords(0.503f, 0.379f, 0.746f, 0.434f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.442f, 0.746f, 0.496f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.442f, 0.746f, 0.496f),
                StringTable.GetString4277(), new TexCoords(0.503f, 0.379f, 0.746f, 0.434f)))
            {
                Log.LogError(StringTable.GetString4447());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3018(), 2,
                0.09f, 6f,
                1, 0.18f, 3f))
            {
                Log.LogError(StringTable.GetString4448());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3018(), 2f, 1.8f, 1.8f))
            {
                Log.LogError(StringTable.GetString4449());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(SkinSlots.Slot31,
                ColorRole.Disabled, 0.475f, 0.475f,
                0.475f, 1f))
            {
                Log.LogError(StringTable.GetString4450());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot32);
            // Slot32 binds exactly the region of skin GetString4301. Both border groups are 2,
            // 0.08, 1.2, which Slot33 repeats.
            if (!data.Skins.BindSkin(SkinSlots.Slot32, StringTable.GetString3020(), StringTable.GetString4277(),
                new TexCoords(0.649f, 0.774f, 0.726f, 0.851f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4451());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3020(), 2,
                0.08f, 1.2f,
                2, 0.08f, 1.2f))
            {
                Log.LogError(StringTable.GetString4452());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3020(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4453());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot33);
            // Slot33 uses a 0.077 square, 0.774–0.851 on both axes. Slot34 below takes a narrower
            // piece of the same span.
            if (!data.Skins.BindSkin(SkinSlots.Slot33, StringTable.GetString3022(), StringTable.GetString4277(),
                new TexCoords(0.774f, 0.774f, 0.851f, 0.851f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4454());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3022(), 2,
                0.08f, 1.2f,
                2, 0.08f, 1.2f))
            {
                Log.LogError(StringTable.GetString4455());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3022(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4456());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot34);
            // Slot34's region is 0.79–0.823 across, 0.033 wide, inside Slot33's square. Its first
            // border group is 1 with zero floats and its second is 2, 0.08, 1.
            if (!data.Skins.BindSkin(SkinSlots.Slot34, StringTable.GetString3024(), StringTable.GetString4277(),
                new TexCoords(0.79f, 0.774f, 0.823f, 0.851f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4457());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3024(), 1,
                0f, 0f,
                2, 0.08f, 1f))
            {
                Log.LogError(StringTable.GetString4458());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3024(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4459());
                hasErrors = true;
            }

            data.Skins.ResetSlot(SkinSlots.Slot35);
            // Slot35 repeats one region in all four pairs: 0.875 − 0.75 = 0.125 across and 0.375 −
            // 0.25 = 0.125 down, exactly an eighth of the sheet each way. Its metrics 12, 6, 6 are
            // the largest in this method.
            if (!data.Skins.BindSkin(SkinSlots.Slot35, StringTable.GetString3026(), StringTable.GetString4277(),
                new TexCoords(0.75f, 0.25f, 0.875f, 0.375f),
                StringTable.GetString4277(), new TexCoords(0.75f, 0.25f, 0.875f, 0.375f),
                StringTable.GetString4277(), new TexCoords(0.75f, 0.25f, 0.875f, 0.375f),
                StringTable.GetString4277(), new TexCoords(0.75f, 0.25f, 0.875f, 0.375f)))
            {
                Log.LogError(StringTable.GetString4460());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3026(), 2,
                0.228f, 7.3f,
                2, 0.21f, 5.3f))
            {
                Log.LogError(StringTable.GetString4461());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3026(), 12f, 6f, 6f))
            {
                Log.LogError(StringTable.GetString4462());
                hasErrors = true;
            }

            // Icons are bound the same way, but through Styles.Icons values instead of SkinSlots,
            // so ResetSlot, BindSkin and SetColor also accept those. Each icon region is exactly
            // one eighth of the sheet each way. For example, Icon01 is 0.25 − 0.125 = 0.125 across
            // and 1 − 0.875 = 0.125 down.
            data.Skins.ResetSlot(Styles.Icons.Icon01);
            if (!data.Skins.BindSkin(Styles.Icons.Icon01, StringTable.GetString3099(), StringTable.GetString4277(),
                new TexCoords(0.125f, 0.875f, 0.25f, 1f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4463());
                hasErrors = true;
            }
            // Icon01 is the only icon whose border groups use 1. Icon02 through Icon05 use 0
            // throughout.
            if (!data.Skins.SetBorder(StringTable.GetString3099(), 1,
                0f, 0f,
                1, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4464());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3099(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4465());
                hasErrors = true;
            }
            // The first three floats are 1 and only the fourth is lowered. It is 0.803 for Icon01
            // and Icon03, and 0.797 for Icon02, Icon04 and Icon05.
            if (!data.Skins.SetColor(Styles.Icons.Icon01,
                ColorRole.Normal, 1f, 1f,
                1f, 0.803f))
            {
                Log.LogError(StringTable.GetString4466());
                hasErrors = true;
            }

            data.Skins.ResetSlot(Styles.Icons.Icon02);
            // Icon02 is the cell before Icon01 (0–0.125), in the same 0.875–1 span.
            if (!data.Skins.BindSkin(Styles.Icons.Icon02, StringTable.GetString3100(), StringTable.GetString4277(),
                new TexCoords(0f, 0.875f, 0.125f, 1f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4467());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3100(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4468());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3100(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4469());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(Styles.Icons.Icon02,
                ColorRole.Normal, 1f, 1f,
                1f, 0.797f))
            {
                Log.LogError(StringTable.GetString4470());
                hasErrors = true;
            }

            data.Skins.ResetSlot(Styles.Icons.Icon03);
            // Icon03 takes the cell after Icon01, 0.25–0.375, in the same span.
            if (!data.Skins.BindSkin(Styles.Icons.Icon03, StringTable.GetString3101(), StringTable.GetString4277(),
                new TexCoords(0.25f, 0.875f, 0.375f, 1f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4471());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3101(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4472());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3101(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4473());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(Styles.Icons.Icon03,
                ColorRole.Normal, 1f, 1f,
                1f, 0.803f))
            {
                Log.LogError(StringTable.GetString4474());
                hasErrors = true;
            }

            data.Skins.ResetSlot(Styles.Icons.Icon04);
            // Icon04 and Icon05 move to the 0.75–0.875 span, at 0–0.125 and 0.125–0.25.
            if (!data.Skins.BindSkin(Styles.Icons.Icon04, StringTable.GetString3102(), StringTable.GetString4277(),
                new TexCoords(0f, 0.75f, 0.125f, 0.875f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4475());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3102(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4476());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3102(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4477());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(Styles.Icons.Icon04,
                ColorRole.Normal, 1f, 1f,
                1f, 0.797f))
            {
                Log.LogError(StringTable.GetString4478());
                hasErrors = true;
            }

            data.Skins.ResetSlot(Styles.Icons.Icon05);
            if (!data.Skins.BindSkin(Styles.Icons.Icon05, StringTable.GetString3103(), StringTable.GetString4277(),
                new TexCoords(0.125f, 0.75f, 0.25f, 0.875f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f),
                StringTable.Text29(), new TexCoords(0f, 0f, 0f, 0f)))
            {
                Log.LogError(StringTable.GetString4479());
                hasErrors = true;
            }
            if (!data.Skins.SetBorder(StringTable.GetString3103(), 0,
                0f, 0f,
                0, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4480());
                hasErrors = true;
            }
            if (!data.Skins.SetMetrics(StringTable.GetString3103(), 0f, 0f, 0f))
            {
                Log.LogError(StringTable.GetString4481());
                hasErrors = true;
            }
            if (!data.Skins.SetColor(Styles.Icons.Icon05,
                ColorRole.Normal, 1f, 1f,
                1f, 0.797f))
            {
                Log.LogError(StringTable.GetString4482());
                hasErrors = true;
            }
            // True only when every checked call succeeded. ResetSlot results are never checked, so
            // they cannot make this false. A false result does not undo anything: this method
            // makes no attempt to reverse calls that already ran.
            return !hasErrors;
        }

        /// <summary>
        /// Turns layout on, selects preset 0 and writes fixed values into presets 0 through 4. A
        /// null manager returns false without logging, unlike ApplyButtonSkin. Any non-null manager
        /// gets true, because none of these writes reports failure. Layout and Presets are not
        /// null-checked, and indexes 0 to 4 are used directly, so Presets must hold at least those
        /// five entries.
        /// </summary>
        public static bool ApplyDefaultSettings(GuiManager data)
        {
            if (data == null) return false;

            // Enabled and ActivePreset are set before the preset values, and nothing in this
            // method reads them back.
            data.Layout.Enabled = true;
            data.Layout.ActivePreset = 0;

            // Preset 0
            data.Layout.Presets[0].Value5880 = 30f;
            // C# rejects a direct .X assignment on a struct returned by a property or a non-array
            // indexer. Since this line compiles, the writes to Value5882 and Value5893 reach the
            // stored preset, not a copy.
            data.Layout.Presets[0].Value5882.X = 50f;
            data.Layout.Presets[0].Value5882.Y = 22f;
            data.Layout.Presets[0].Value5893.X = 0f;
            data.Layout.Presets[0].Value5893.Y = 0f;
            // Value5885 is 60 in all five presets, and Value5895 is 0 in all five. These two never
            // vary between presets.
            data.Layout.Presets[0].Value5885 = 60f;
            data.Layout.Presets[0].Value5886 = 20f;
            data.Layout.Presets[0].Value5894 = 4.5f;
            data.Layout.Presets[0].Value5895 = 0f;
            data.Layout.Presets[0].Value5896 = 7.1f;
            // Value5898 and Value5899 are equal in presets 0, 1, 2 and 4 (12, 30, 30, 20). They
            // differ only in preset 3 (25 against 20).
            data.Layout.Presets[0].Value5898 = 12f;
            data.Layout.Presets[0].Value5899 = 12f;
            data.Layout.Presets[0].Value5900 = 3f;
            data.Layout.Presets[0].Value5901 = 14f;
            data.Layout.Presets[0].Value5902 = 27.1f;
            data.Layout.Presets[0].Value5903 = 12.3f;
            data.Layout.Presets[0].Value5904 = 24.8f;
            data.Layout.Presets[0].Value5905 = 13.7f;
            data.Layout.Presets[0].Value5906 = 17f;
            // Value5907 and Value5908 are 3 in every preset, as is Value5900.
            data.Layout.Presets[0].Value5907 = 3f;
            data.Layout.Presets[0].Value5908 = 3f;
            data.Layout.Presets[0].Value5911 = 12f;
            data.Layout.Presets[0].Value5912 = 15.6f;
            data.Layout.Presets[0].Value5913 = 3f;
            data.Layout.Presets[0].Value5914 = 12f;
            data.Layout.Presets[0].Value5915 = 12f;
            data.Layout.Presets[0].Value5916 = 1f;
            data.Layout.Presets[0].Value5917 = 3f;
            // Value5887 is 3 in every preset. Value5888 rises to 6 only in presets 1 and 2.
            data.Layout.Presets[0].Value5887 = 3f;
            data.Layout.Presets[0].Value5888 = 3f;
            // Value5945 and Value5946 are non-zero only in preset 0 (3 and 5) and preset 2 (4 and
            // 5).
            data.Layout.Presets[0].Value5943 = 30f;
            data.Layout.Presets[0].Value5944 = 30f;
            data.Layout.Presets[0].Value5945 = 3f;
            data.Layout.Presets[0].Value5946 = 5f;

            // Preset 1
            data.Layout.Presets[1].Value5880 = 50f;
            // Preset 1 has the widest Value5882, 140 by 36, against 50 by 22 in preset 0. Preset 0
            // is the only preset whose Value5893 is zero on both axes.
            data.Layout.Presets[1].Value5882.X = 140f;
            data.Layout.Presets[1].Value5882.Y = 36f;
            data.Layout.Presets[1].Value5893.X = 2.5f;
            data.Layout.Presets[1].Value5893.Y = 1.5f;
            data.Layout.Presets[1].Value5885 = 60f;
            data.Layout.Presets[1].Value5886 = 45f;
            data.Layout.Presets[1].Value5894 = 10f;
            data.Layout.Presets[1].Value5895 = 0f;
            // Value5896 is 2 here, the lowest of the five presets; the others range from 6 to 7.1.
            data.Layout.Presets[1].Value5896 = 2f;
            data.Layout.Presets[1].Value5898 = 30f;
            data.Layout.Presets[1].Value5899 = 30f;
            data.Layout.Presets[1].Value5900 = 3f;
            data.Layout.Presets[1].Value5901 = 27.1f;
            data.Layout.Presets[1].Value5902 = 75f;
            data.Layout.Presets[1].Value5903 = 40f;
            data.Layout.Presets[1].Value5904 = 30.1f;
            data.Layout.Presets[1].Value5905 = 42.1f;
            data.Layout.Presets[1].Value5906 = 30.2f;
            data.Layout.Presets[1].Value5907 = 3f;
            data.Layout.Presets[1].Value5908 = 3f;
            data.Layout.Presets[1].Value5911 = 23.2f;
            data.Layout.Presets[1].Value5912 = 25.5f;
            data.Layout.Presets[1].Value5913 = 5.8f;
            data.Layout.Presets[1].Value5914 = 25.3f;
            data.Layout.Presets[1].Value5915 = 13.5f;
            data.Layout.Presets[1].Value5916 = 5.7f;
            data.Layout.Presets[1].Value5917 = 5.2f;
            data.Layout.Presets[1].Value5887 = 3f;
            data.Layout.Presets[1].Value5888 = 6f;
            data.Layout.Presets[1].Value5943 = 30f;
            data.Layout.Presets[1].Value5944 = 30f;
            data.Layout.Presets[1].Value5945 = 0f;
            data.Layout.Presets[1].Value5946 = 0f;

            // Preset 2
            data.Layout.Presets[2].Value5880 = 55f;
            // Preset 2 has the largest Value5880 (55), the largest Value5882.Y (50) and the
            // largest Value5944 (60).
            data.Layout.Presets[2].Value5882.X = 100f;
            data.Layout.Presets[2].Value5882.Y = 50f;
            data.Layout.Presets[2].Value5893.X = 1.7f;
            data.Layout.Presets[2].Value5893.Y = 1.8f;
            data.Layout.Presets[2].Value5885 = 60f;
            data.Layout.Presets[2].Value5886 = 50f;
            data.Layout.Presets[2].Value5894 = 5f;
            data.Layout.Presets[2].Value5895 = 0f;
            data.Layout.Presets[2].Value5896 = 6f;
            data.Layout.Presets[2].Value5898 = 30f;
            data.Layout.Presets[2].Value5899 = 30f;
            data.Layout.Presets[2].Value5900 = 3f;
            data.Layout.Presets[2].Value5901 = 35f;
            data.Layout.Presets[2].Value5902 = 45.1f;
            data.Layout.Presets[2].Value5903 = 40f;
            data.Layout.Presets[2].Value5904 = 40.9f;
            data.Layout.Presets[2].Value5905 = 42.2f;
            data.Layout.Presets[2].Value5906 = 49.8f;
            data.Layout.Presets[2].Value5907 = 3f;
            data.Layout.Presets[2].Value5908 = 3f;
            data.Layout.Presets[2].Value5911 = 16.7f;
            data.Layout.Presets[2].Value5912 = 32.1f;
            data.Layout.Presets[2].Value5913 = 3f;
            data.Layout.Presets[2].Value5914 = 18.3f;
            data.Layout.Presets[2].Value5915 = 14.3f;
            data.Layout.Presets[2].Value5916 = 3.6f;
            data.Layout.Presets[2].Value5917 = 5f;
            data.Layout.Presets[2].Value5887 = 3f;
            data.Layout.Presets[2].Value5888 = 6f;
            data.Layout.Presets[2].Value5943 = 45f;
            data.Layout.Presets[2].Value5944 = 60f;
            data.Layout.Presets[2].Value5945 = 4f;
            data.Layout.Presets[2].Value5946 = 5f;

            // Preset 3
            data.Layout.Presets[3].Value5880 = 35f;
            // Preset 3 has the smallest Value5943 and Value5944 of the five, both 25, and the only
            // unequal Value5898/Value5899 pair.
            data.Layout.Presets[3].Value5882.X = 90f;
            data.Layout.Presets[3].Value5882.Y = 28f;
            data.Layout.Presets[3].Value5893.X = 1.6f;
            data.Layout.Presets[3].Value5893.Y = 1f;
            data.Layout.Presets[3].Value5885 = 60f;
            data.Layout.Presets[3].Value5886 = 30f;
            data.Layout.Presets[3].Value5894 = 7f;
            data.Layout.Presets[3].Value5895 = 0f;
            data.Layout.Presets[3].Value5896 = 6.6f;
            data.Layout.Presets[3].Value5898 = 25f;
            data.Layout.Presets[3].Value5899 = 20f;
            data.Layout.Presets[3].Value5900 = 3f;
            data.Layout.Presets[3].Value5901 = 20f;
            data.Layout.Presets[3].Value5902 = 44.3f;
            data.Layout.Presets[3].Value5903 = 28.9f;
            data.Layout.Presets[3].Value5904 = 40.1f;
            data.Layout.Presets[3].Value5905 = 30.1f;
            data.Layout.Presets[3].Value5906 = 20.7f;
            data.Layout.Presets[3].Value5907 = 3f;
            data.Layout.Presets[3].Value5908 = 3f;
            data.Layout.Presets[3].Value5911 = 20.6f;
            data.Layout.Presets[3].Value5912 = 16.1f;
            data.Layout.Presets[3].Value5913 = 5f;
            data.Layout.Presets[3].Value5914 = 17.3f;
            data.Layout.Presets[3].Value5915 = 9.8f;
            data.Layout.Presets[3].Value5916 = 4.1f;
            data.Layout.Presets[3].Value5917 = 5.7f;
            data.Layout.Presets[3].Value5887 = 3f;
            data.Layout.Presets[3].Value5888 = 3f;
            data.Layout.Presets[3].Value5943 = 25f;
            data.Layout.Presets[3].Value5944 = 25f;
            data.Layout.Presets[3].Value5945 = 0f;
            data.Layout.Presets[3].Value5946 = 0f;

            // Preset 4
            data.Layout.Presets[4].Value5880 = 40f;
            // Preset 4's Value5882 is 80 by 33, between preset 0 and preset 3. Its Value5944 is
            // 40, above its Value5943 of 30.
            data.Layout.Presets[4].Value5882.X = 80f;
            data.Layout.Presets[4].Value5882.Y = 33f;
            data.Layout.Presets[4].Value5893.X = 1.4f;
            data.Layout.Presets[4].Value5893.Y = 1.5f;
            data.Layout.Presets[4].Value5885 = 60f;
            data.Layout.Presets[4].Value5886 = 35f;
            data.Layout.Presets[4].Value5894 = 5f;
            data.Layout.Presets[4].Value5895 = 0f;
            data.Layout.Presets[4].Value5896 = 6f;
            data.Layout.Presets[4].Value5898 = 20f;
            data.Layout.Presets[4].Value5899 = 20f;
            data.Layout.Presets[4].Value5900 = 3f;
            data.Layout.Presets[4].Value5901 = 25f;
            data.Layout.Presets[4].Value5902 = 45.1f;
            data.Layout.Presets[4].Value5903 = 20f;
            data.Layout.Presets[4].Value5904 = 30.2f;
            data.Layout.Presets[4].Value5905 = 22f;
            data.Layout.Presets[4].Value5906 = 30.1f;
            data.Layout.Presets[4].Value5907 = 3f;
            data.Layout.Presets[4].Value5908 = 3f;
            data.Layout.Presets[4].Value5911 = 16f;
            data.Layout.Presets[4].Value5912 = 32.5f;
            data.Layout.Presets[4].Value5913 = 3f;
            data.Layout.Presets[4].Value5914 = 13.6f;
            data.Layout.Presets[4].Value5915 = 11.2f;
            data.Layout.Presets[4].Value5916 = 3.3f;
            data.Layout.Presets[4].Value5917 = 5.1f;
            data.Layout.Presets[4].Value5887 = 3f;
            data.Layout.Presets[4].Value5888 = 3f;
            data.Layout.Presets[4].Value5943 = 30f;
            data.Layout.Presets[4].Value5944 = 40f;
            data.Layout.Presets[4].Value5945 = 0f;
            data.Layout.Presets[4].Value5946 = 0f;
            // Every path past the null check ends here with true, so the result only tells whether
            // the manager was non-null.
            return true;
        }
        #endregion

        #region Statics
        private static class TextureFiles
        {
            public const String ButtonsSheetPath = "Buttons.png";
        }
        #endregion
	}
}
