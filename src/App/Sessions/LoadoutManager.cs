/*
 * Keeps a fixed table of 53 item rows, each a kind, category, slot and variant, and works out
 * which rows are selectable on the current device profile. Callers then move a cursor over the
 * selected rows and act on the row under it. ApplyRules has to run first, because it rebuilds
 * every row's selection flag and all cursor movement and CountAvailable read those flags. The
 * cursor m_index is shared state: every move copies it into the optional bound int and short
 * holders, and the getters reset it to 0 when it is out of range. The current row drives lookups
 * in the kind and definition tables, which feed asset loading in TryEquip, UI text, and URLs or
 * share requests that ScheduleAction launches at once or defers through CursorTools.
 */
namespace App.Sessions
{
    using System;
    using System.Linq;
    using Engine;
    using App.Toolkit;
    using Core;
    using Resources;

    public class LoadoutManager
    {
        public const string ConfigQueryKey = "at=AFFILIATE_TOKEN";

        public const string PresetKey01 = "APP_ID_01";
        public const string PresetKey02 = "APP_ID_02";
        public const string PresetKey03 = "APP_ID_03";
        public const string PresetKey04 = "APP_ID_04";
        public const string PresetKey05 = "APP_ID_05";
        public const string PresetKey06 = "APP_ID_06";
        public const string PresetKey07 = "APP_ID_07";
        public const string PresetKey08 = "APP_ID_08";
        public const string PresetKey09 = "APP_ID_09";
        public const string PresetKey10 = "APP_ID_10";
        public const string PresetKey11 = "APP_ID_11";
        public const string PresetKey12 = "APP_ID_12";
        public const string PresetKey13 = "APP_ID_13";
        public const string PresetKey14 = "APP_ID_14";
        public const string PresetKey15 = "APP_ID_15";
        public const string PresetKey16 = "APP_ID_16";
        public const string PresetKey17 = "APP_ID_17";
        public const string PresetKey18 = "APP_ID_18";
        public const string PresetKey19 = "APP_ID_19";
        public const string PresetKey20 = "APP_ID_20";
        public const string PresetKey21 = "APP_ID_21";
        public const string PresetKey22 = "APP_ID_22";
        public const string PresetKey23 = "APP_ID_23";
        public const string PresetKey24 = "APP_ID_24";
        public const string PresetKey25 = "APP_ID_25";
        public const string PresetKey26 = "APP_ID_26";
        public const string PresetKey27 = "APP_ID_27";
        public const string PresetKey28 = "APP_ID_28";
        public const string PresetKey29 = "APP_ID_26";

        /// <summary>
        /// Must equal the number of rows in m_items, which is 53. Every index loop and wrap-around
        /// uses this constant rather than the array length, so adding or removing a row without
        /// updating it would skip rows or index past the end.
        /// </summary>
        public const int SlotCount = 53;

        private const string AssetFolder = "Assets/IGA";

        /// <summary>
        /// Cursor position into m_items. It starts at 0. GetCurrentItem, GetCurrentKind and
        /// NotifyIndexChanged reset it to 0 with a log entry when it falls outside 0..SlotCount-1.
        /// The Move and AdvanceFrom methods keep it in range by wrapping.
        /// </summary>
        private int m_index;
        private Core.DeviceProfile m_device;
        /// <summary>
        /// Kind that ApplyRules, FindSelectableIndex and GetKindTitle treat apart from all other
        /// kinds.
        /// </summary>
        private ItemKind m_defaultKind;
        private bool m_enableHighCategory;
        /// <summary>
        /// Checked and raised by ShareItem. The constructor stores it without a null check, so
        /// ShareItem needs a non-null value.
        /// </summary>
        private InputEvent m_shareEvent;
        /// <summary>
        /// Load handles created by TryEquip. They belong to this instance until CancelRequests
        /// releases them with e() and sets the fields to null.
        /// </summary>
        private global::Core.CardPile m_primaryRequest;
        private global::Core.CardPile m_secondaryRequest;
        /// <summary>
        /// True from construction. ScheduleAction reads it to decide whether to launch immediately,
        /// and LaunchAction reads it when picking the install option.
        /// </summary>
        private bool m_interactive;
        /// <summary>
        /// Optional external copies of m_index. Each cursor move writes the current index into both
        /// holders when they are set, and the short holder receives a cast value.
        /// </summary>
        private IntHolder m_indexHolder;
        private ShortHolder m_shortIndexHolder;

        /// <summary>
        /// Starting values from the string table. Configure replaces them only when its input
        /// passes validation.
        /// </summary>
        private string m_baseUrl = StringTable.eN();
        private string m_appKey = StringTable.iC();
        private string m_userName = StringTable.Text29();

        /// <summary>
        /// Row order is significant because m_index is a position in this array. Rows of one kind
        /// sit next to each other, and ApplyRules compares rows by kind, category and slot. Only
        /// rows with VariantKind.Standard can ever become selected, because LoadoutItem.Select
        /// ignores all other variants. For example, the Rifle Secondary Prototype row and both Smg
        /// Limited rows can never be selected.
        /// </summary>
        private LoadoutItem[] m_items = new LoadoutItem[]
        {
            new LoadoutItem(ItemKind.Rifle, ItemCategory.Common, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Rifle, ItemCategory.Common, SlotType.Secondary, VariantKind.Prototype),
            new LoadoutItem(ItemKind.Pistol, ItemCategory.Common, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Pistol, ItemCategory.Common, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Sniper, ItemCategory.Uncommon, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Sniper, ItemCategory.Uncommon, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Sniper, ItemCategory.Uncommon, SlotType.Tertiary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Sniper, ItemCategory.Uncommon, SlotType.Senary, VariantKind.Upgraded),
            new LoadoutItem(ItemKind.Sniper, ItemCategory.Uncommon, SlotType.Septenary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Smg, ItemCategory.Uncommon, SlotType.Primary, VariantKind.Limited),
            new LoadoutItem(ItemKind.Smg, ItemCategory.Uncommon, SlotType.Secondary, VariantKind.Limited),
            new LoadoutItem(ItemKind.Lmg, ItemCategory.Common, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Lmg, ItemCategory.Common, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Lmg, ItemCategory.Common, SlotType.Tertiary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Lmg, ItemCategory.Common, SlotType.Nonary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Lmg, ItemCategory.Common, SlotType.Septenary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Lmg, ItemCategory.Common, SlotType.Octonary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Grenade, ItemCategory.Uncommon, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Grenade, ItemCategory.Uncommon, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Knife, ItemCategory.Common, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Knife, ItemCategory.Common, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Axe, ItemCategory.Uncommon, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Axe, ItemCategory.Uncommon, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Axe, ItemCategory.Uncommon, SlotType.Tertiary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Axe, ItemCategory.Epic, SlotType.Senary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Axe, ItemCategory.Uncommon, SlotType.Septenary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Axe, ItemCategory.Uncommon, SlotType.Octonary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Bow, ItemCategory.Uncommon, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Bow, ItemCategory.Uncommon, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Bow, ItemCategory.Uncommon, SlotType.Tertiary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Bow, ItemCategory.Uncommon, SlotType.Senary, VariantKind.Upgraded),
            new LoadoutItem(ItemKind.Bow, ItemCategory.Rare, SlotType.Septenary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Bow, ItemCategory.Epic, SlotType.Octonary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Bow, ItemCategory.Uncommon, SlotType.Quinary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Staff, ItemCategory.Common, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Staff, ItemCategory.Common, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Tertiary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Quaternary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Senary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Septenary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Octonary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Drone, ItemCategory.Uncommon, SlotType.Quinary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Turret, ItemCategory.Uncommon, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Turret, ItemCategory.Uncommon, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Mine, ItemCategory.Common, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Mine, ItemCategory.Common, SlotType.Secondary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Mine, ItemCategory.Common, SlotType.Tertiary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Trap, ItemCategory.Common, SlotType.Primary, VariantKind.Prototype),
            new LoadoutItem(ItemKind.Trap, ItemCategory.Common, SlotType.Secondary, VariantKind.Prototype),
            new LoadoutItem(ItemKind.Explosive, ItemCategory.Epic, SlotType.Primary, VariantKind.Standard),
            new LoadoutItem(ItemKind.Explosive, ItemCategory.Epic, SlotType.Secondary, VariantKind.Standard),
        };

        /// <summary>
        /// One entry per kind that appears in m_items, all 15 of them, so FindKindInfo finds a
        /// match for any row. Several kinds pass null for the optional tooltip and footer, and Mine
        /// passes null for both.
        /// </summary>
        private KindInfo[] m_kindInfos = new KindInfo[]
        {
            new KindInfo(ItemKind.Rifle, StringTable.ic(), StringTable.iD(), StringTable.id(), StringTable.iE(), StringTable.ie()),
            new KindInfo(ItemKind.Pistol, StringTable.iF(), StringTable.fa(), StringTable.@if(), StringTable.iG(), StringTable.ig()),
            new KindInfo(ItemKind.Sniper, StringTable.iH(), StringTable.FY(), StringTable.ih(), StringTable.iI(), null),
            new KindInfo(ItemKind.Smg, StringTable.ii(), StringTable.iJ(), StringTable.ih(), StringTable.ij(), null),
            new KindInfo(ItemKind.Lmg, StringTable.iK(), StringTable.Fy(), StringTable.ik(), StringTable.iL(), null),
            new KindInfo(ItemKind.Grenade, StringTable.il(), StringTable.FN(), StringTable.iM(), StringTable.im(), StringTable.iN()),
            new KindInfo(ItemKind.Knife, StringTable.@in(), StringTable.Fm(), StringTable.iO(), StringTable.io(), null),
            new KindInfo(ItemKind.Axe, StringTable.iP(), StringTable.FZ(), StringTable.ip(), StringTable.iQ(), null),
            new KindInfo(ItemKind.Bow, StringTable.iq(), StringTable.Fz(), StringTable.iR(), StringTable.ir(), StringTable.iS()),
            new KindInfo(ItemKind.Staff, StringTable.@is(), StringTable.FO(), StringTable.iT(), StringTable.it(), StringTable.iU()),
            new KindInfo(ItemKind.Drone, StringTable.iu(), StringTable.fb(), StringTable.iV(), StringTable.iv(), StringTable.iW()),
            new KindInfo(ItemKind.Turret, StringTable.iw(), StringTable.fE(), StringTable.iX(), StringTable.ix(), StringTable.iY()),
            new KindInfo(ItemKind.Mine, StringTable.iy(), StringTable.fF(), StringTable.iZ(), null, null),
            new KindInfo(ItemKind.Trap, StringTable.iz(), StringTable.ff(), StringTable.JA(), StringTable.Ja(), StringTable.JB()),
            new KindInfo(ItemKind.Explosive, StringTable.Jb(), StringTable.JC(), StringTable.Jc(), StringTable.JD(), null),
        };

        /// <summary>
        /// Searched by FindDefinition, which takes the first row whose kind matches the current
        /// item and whose slot passes LoadoutItem.IsInSlot. A SlotType.Any row matches only
        /// Primary, Secondary, Tertiary and Quaternary items, so it never shadows the Senary,
        /// Septenary, Octonary or Quinary rows that follow it. An item whose slot fits no row for
        /// its kind, such as the Lmg Nonary row, gets null. The three trailing numbers are flags
        /// read as greater than zero: stackable, dot suffix and reduced scale.
        /// </summary>
        private ItemDefinition[] m_definitions = new ItemDefinition[]
        {
            new ItemDefinition(ItemKind.Rifle, SlotType.Any, StringTable.Jd(), StringTable.JE(), 0, 0, 0),
            new ItemDefinition(ItemKind.Pistol, SlotType.Any, StringTable.Je(), StringTable.JF(), 0, 0, 0),
            new ItemDefinition(ItemKind.Sniper, SlotType.Any, StringTable.Jf(), StringTable.JG(), 0, 0, 0),
            new ItemDefinition(ItemKind.Sniper, SlotType.Septenary, StringTable.Jg(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Smg, SlotType.Any, StringTable.Text29(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Lmg, SlotType.Any, StringTable.JH(), StringTable.Jh(), 0, 0, 0),
            new ItemDefinition(ItemKind.Lmg, SlotType.Septenary, StringTable.JI(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Lmg, SlotType.Octonary, StringTable.Ji(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Grenade, SlotType.Any, StringTable.JJ(), StringTable.Jj(), 0, 0, 0),
            new ItemDefinition(ItemKind.Knife, SlotType.Any, StringTable.JK(), StringTable.Jk(), 0, 0, 0),
            new ItemDefinition(ItemKind.Axe, SlotType.Any, StringTable.JL(), StringTable.Jl(), 0, 0, 0),
            new ItemDefinition(ItemKind.Axe, SlotType.Senary, StringTable.JM(), StringTable.Text29(), 0, 0, 1),
            new ItemDefinition(ItemKind.Axe, SlotType.Septenary, StringTable.Jm(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Axe, SlotType.Octonary, StringTable.JN(), StringTable.Jn(), 0, 0, 0),
            new ItemDefinition(ItemKind.Bow, SlotType.Any, StringTable.JO(), StringTable.Jo(), 0, 0, 0),
            new ItemDefinition(ItemKind.Bow, SlotType.Senary, StringTable.JP(), StringTable.Text29(), 0, 0, 1),
            new ItemDefinition(ItemKind.Bow, SlotType.Septenary, StringTable.Jp(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Bow, SlotType.Octonary, StringTable.JQ(), StringTable.Jq(), 0, 0, 0),
            new ItemDefinition(ItemKind.Bow, SlotType.Quinary, StringTable.JR(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Staff, SlotType.Any, StringTable.Jr(), StringTable.JS(), 0, 0, 0),
            new ItemDefinition(ItemKind.Drone, SlotType.Any, StringTable.Js(), StringTable.JT(), 0, 0, 0),
            new ItemDefinition(ItemKind.Drone, SlotType.Senary, StringTable.Jt(), StringTable.Text29(), 0, 0, 1),
            new ItemDefinition(ItemKind.Drone, SlotType.Septenary, StringTable.JU(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Drone, SlotType.Octonary, StringTable.Ju(), StringTable.JV(), 0, 0, 0),
            new ItemDefinition(ItemKind.Drone, SlotType.Quinary, StringTable.Jv(), StringTable.Text29(), 0, 0, 0),
            new ItemDefinition(ItemKind.Turret, SlotType.Any, StringTable.JW(), StringTable.Jw(), 0, 0, 0),
            new ItemDefinition(ItemKind.Mine, SlotType.Any, StringTable.JX(), StringTable.Jx(), 0, 0, 0),
            new ItemDefinition(ItemKind.Trap, SlotType.Any, StringTable.JY(), StringTable.Jy(), 0, 0, 0),
            new ItemDefinition(ItemKind.Explosive, SlotType.Any, StringTable.JZ(), StringTable.Jz(), 1, 0, 0),
        };

        /// <summary>
        /// Nothing is selected after construction, so navigation finds no selected row until
        /// ApplyRules has run. The cursor starts at row 0.
        /// </summary>
        public LoadoutManager(Core.DeviceProfile device, ItemKind defaultKind, bool enableHighCategory, InputEvent shareEvent)
        {
            m_device = device;
            m_defaultKind = defaultKind;
            m_enableHighCategory = enableHighCategory;
            m_shareEvent = shareEvent;
            m_interactive = true;
        }

        /// <summary>
        /// Rebuilds the selection flag of every row in a fixed order of passes. Each pass may undo
        /// the one before it, so reordering the passes changes the result. The final state is what
        /// the cursor methods and CountAvailable see.
        /// </summary>
        public void ApplyRules()
        {
            foreach (LoadoutItem item in m_items)
            {
                // Clearing first makes the result independent of any earlier call. A row ends this
                // pass selected only if one of the device checks below matches its slot and its
                // kind differs from the default kind.
                item.Deselect();
                if (Toolkit.DeviceProfile.IsDefaultMode() && item.MatchesPlatformSlot() && !item.IsOfKind(m_defaultKind))
                {
                    item.Select();
                }
                if (Toolkit.DeviceProfile.IsLargeTablet() && item.IsSenarySlot() && !item.IsOfKind(m_defaultKind))
                {
                    item.Select();
                }
                if (Toolkit.DeviceProfile.IsTabletWide() && item.IsSeptenarySlot() && !item.IsOfKind(m_defaultKind))
                {
                    item.Select();
                }
                if (Toolkit.DeviceProfile.IsCompactPhone() && item.IsOctonarySlot() && !item.IsOfKind(m_defaultKind))
                {
                    item.Select();
                }
                if (Toolkit.DeviceProfile.IsOutdoorDisplay() && item.IsDenarySlot() && !item.IsOfKind(m_defaultKind))
                {
                    item.Select();
                }
                if (Toolkit.DeviceProfile.IsDense() && item.IsNonarySlot() && !item.IsOfKind(m_defaultKind))
                {
                    item.Select();
                }
            }

            // A selected Nonary row clears every row of its own kind, including itself. Rows later
            // in the array that were cleared here are already deselected when the loop reaches
            // them, so they trigger nothing.
            foreach (LoadoutItem item in m_items)
            {
                if (item.IsMarkedSelected() && item.IsNonarySlot())
                {
                    foreach (LoadoutItem other in m_items)
                    {
                        if (other.IsOfKind(item.GetKind()))
                        {
                            other.Deselect();
                        }
                    }
                }
            }

            // Default-kind rows outside the device's required slot are selected. In default mode
            // this excludes grouped slots (Primary, Secondary, Tertiary, Quaternary, Nonary). For
            // example, with default kind Axe in default mode, the Axe Senary, Septenary and
            // Octonary rows are selected but Axe Primary, Secondary and Tertiary are not.
            foreach (LoadoutItem item in m_items)
            {
                if (item.IsOfKind(m_defaultKind) && !item.IsRequiredSlot())
                {
                    if (!Toolkit.DeviceProfile.IsDefaultMode() || !item.IsInAnyGroup())
                    {
                        item.Select();
                    }
                }
            }

            // The required-slot rows of the default kind are added back only when enabled, and
            // only for Uncommon or Epic categories. Common or Rare rows in the required slot stay
            // unselected.
            if (m_enableHighCategory)
            {
                foreach (LoadoutItem item in m_items)
                {
                    if (item.IsOfKind(m_defaultKind) && item.IsRequiredSlot() && item.IsHighCategory())
                    {
                        item.Select();
                    }
                }
            }

            // For each selected grouped row, keeps one of the Primary, Secondary and Tertiary
            // siblings that share its kind and category. The has flags test whether such rows
            // exist in the table, not whether they are selected, and they include the target
            // itself.
            foreach (LoadoutItem target in m_items)
            {
                if (target.IsMarkedSelected() && target.IsInAnyGroup())
                {
                    bool hasPrimary = m_items.Where(item => item.IsOfKind(target.GetKind()) && item.IsPrimarySlot() && item.GetCategory() == target.GetCategory()).FirstOrDefault() != null;
                    bool hasSecondary = m_items.Where(item => item.IsOfKind(target.GetKind()) && item.IsSecondarySlot() && item.GetCategory() == target.GetCategory()).FirstOrDefault() != null;
                    bool hasTertiary = m_items.Where(item => item.IsOfKind(target.GetKind()) && item.IsTertiarySlot() && item.GetCategory() == target.GetCategory()).FirstOrDefault() != null;
                    bool clearPrimary = false;
                    bool clearSecondary = false;
                    bool clearTertiary = false;

                    // Widescreen phones and mouse devices prefer the highest existing slot, while
                    // all other devices prefer the lowest. For Sniper Uncommon, which has all
                    // three, a mouse device clears Primary and Secondary, leaving Tertiary. Any
                    // other device clears Secondary and Tertiary, leaving Primary.
                    if (Toolkit.DeviceProfile.IsWidescreenPhone() || Toolkit.DeviceProfile.HasMouse())
                    {
                        if (hasTertiary)
                        {
                            clearPrimary = true;
                            clearSecondary = true;
                        }
                        else if (hasSecondary)
                        {
                            clearPrimary = true;
                        }
                    }
                    else if (hasPrimary)
                    {
                        clearSecondary = true;
                        clearTertiary = true;
                    }
                    else if (hasSecondary)
                    {
                        clearTertiary = true;
                    }

                    foreach (LoadoutItem other in m_items)
                    {
                        // Siblings must share kind and category, be grouped, and sit in a
                        // different slot than the target. Quaternary and Nonary siblings pass this
                        // test but none of the clear flags below covers them, so they are never
                        // cleared here.
                        if (other.IsOfKind(target.GetKind()) && other.IsInAnyGroup() && other.GetSlot() != target.GetSlot() && other.GetCategory() == target.GetCategory())
                        {
                            if (clearPrimary && other.IsPrimarySlot())
                            {
                                other.Deselect();
                            }
                            if (clearSecondary && other.IsSecondarySlot())
                            {
                                other.Deselect();
                            }
                            if (clearTertiary && other.IsTertiarySlot())
                            {
                                other.Deselect();
                            }
                        }
                    }
                }
            }

            // A selected Quinary row wins over every other slot of the same kind and category. For
            // example, a selected Bow Uncommon Quinary row clears Bow Uncommon Primary, Secondary,
            // Tertiary and Senary, while Bow Rare Septenary and Bow Epic Octonary stay as they
            // are.
            foreach (LoadoutItem item in m_items)
            {
                if (item.IsMarkedSelected() && item.IsQuinarySlot())
                {
                    foreach (LoadoutItem other in m_items)
                    {
                        if (other.IsOfKind(item.GetKind()) && other.GetSlot() != item.GetSlot() && other.GetCategory() == item.GetCategory())
                        {
                            other.Deselect();
                        }
                    }
                }
            }

            // Explosive rows always end deselected, whatever the earlier passes did, so the cursor
            // never stops on them.
            foreach (LoadoutItem item in m_items.Where(item => item.GetKind() == ItemKind.Explosive))
            {
                item.Deselect();
            }
        }

        /// <summary>
        /// Returns 0 before ApplyRules has run. Otherwise it returns the number of rows left
        /// selected, which is at most SlotCount.
        /// </summary>
        public int CountAvailable()
        {
            int count = 0;

            for (int i = 0; i < SlotCount; i++)
            {
                if (m_items[i].IsMarkedSelected())
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns the first row of the default kind whose slot is required on this device. It
        /// ignores the selection flags and m_index entirely. Logs an error and returns null when no
        /// such row exists.
        /// </summary>
        public int? FindSelectableIndex()
        {
            for (int i = 0; i < SlotCount; i++)
            {
                if (m_items[i].IsOfKind(m_defaultKind) && m_items[i].IsRequiredSlot())
                {
                    return i;
                }
            }

            Log.e(StringTable.jA());

            return null;
        }

        /// <summary>
        /// Checks only whether a row with the current item's kind and the given slot exists in the
        /// table. Category and selection are not considered.
        /// </summary>
        public bool HasSlotType(SlotType slot)
        {
            LoadoutItem reference = GetCurrentItem();
            return m_items.Where(item => item.IsOfKind(reference.GetKind()) && item.GetSlot() == slot).FirstOrDefault() != null;
        }

        /// <summary>
        /// Validates all inputs before storing any of them. baseUrl must be non-null, pass the
        /// StringUtil.A check negatively, be 5 to 400 characters long and end with '/', because
        /// OpenOnlineHelp appends path parts directly to it. appKey must be 5 to 63 characters. If
        /// either check fails, all three fields keep their previous values.
        /// </summary>
        public void Configure(string baseUrl, string appKey, string userName)
        {
            if (baseUrl == null || StringUtil.A(baseUrl) || baseUrl.Length < 5 || baseUrl.Length > 400 || baseUrl[baseUrl.Length - 1] != '/')
            {
                Log.e(StringTable.ja());
                return;
            }

            if (appKey == null || StringUtil.A(appKey) || appKey.Length < 5 || appKey.Length > 63)
            {
                Log.e(StringTable.jB());
                return;
            }

            m_baseUrl = baseUrl;
            m_appKey = appKey;

            // The user name is optional. A null value, a value failing StringUtil.a, or one of 80
            // or more characters resets it to the table default rather than keeping the old name.
            if (userName != null && StringUtil.a(userName) && userName.Length < 80)
            {
                m_userName = userName;
                return;
            }

            m_userName = StringTable.Text29();
        }

        public void SetInteractive(bool interactive)
        {
            m_interactive = interactive;
        }

        /// <summary>
        /// Looks up the entry for the current row's kind, which can reset m_index through
        /// GetCurrentKind. Returns null and logs when no entry matches.
        /// </summary>
        public KindInfo FindKindInfo()
        {
            KindInfo kindInfo = m_kindInfos.Where(MatchesCurrentKind).FirstOrDefault();

            if (kindInfo == null)
            {
                Log.e(StringTable.jb() + GetCurrentItem().GetKind().ToString());
            }

            return kindInfo;
        }

        /// <summary>
        /// Lower-case enum name of the current row's kind, for example "sniper" for
        /// ItemKind.Sniper.
        /// </summary>
        public string GetKindName()
        {
            return GetCurrentKind().ToString().ToLower();
        }

        /// <summary>
        /// Names the row found by FindSelectableIndex, not the row under the cursor, and returns
        /// null when that lookup fails.
        /// </summary>
        public string GetCurrentItemName()
        {
            int? index = FindSelectableIndex();
            if (!index.HasValue)
            {
                return null;
            }

            return m_items[index.Value].GetKind().ToString().ToLower();
        }

        /// <summary>
        /// Result depends on both the kind and the slot of the current row; see the comment on
        /// m_definitions for how the match works. Logs the kind and returns null when no row fits.
        /// </summary>
        public ItemDefinition FindDefinition()
        {
            ItemDefinition definition = m_definitions.Where(MatchesCurrentItem).FirstOrDefault();

            if (definition == null)
            {
                Log.e(StringTable.jC() + GetCurrentItem().GetKind().ToString());
            }

            return definition;
        }

        /// <summary>
        /// Has a side effect: an out-of-range cursor is logged and reset to 0 before indexing, so
        /// this never throws for a bad m_index. Because every entry in m_items is constructed
        /// inline, the returned value is never null.
        /// </summary>
        public LoadoutItem GetCurrentItem()
        {
            if (m_index < 0 || m_index >= SlotCount)
            {
                Log.e(StringTable.jc() + m_index.ToString() + StringTable.Text34());
                m_index = 0;
            }
            return m_items[m_index];
        }

        public ItemKind GetCurrentKind()
        {
            if (m_index < 0 || m_index >= SlotCount)
            {
                Log.e(StringTable.jc() + m_index.ToString() + StringTable.Text34());
                m_index = 0;
            }
            return m_items[m_index].GetKind();
        }

        /// <summary>
        /// After storing the raw value, the cursor snaps to a selected row through
        /// NotifyIndexChanged.
        /// </summary>
        public void SetIndex(int index)
        {
            m_index = index;
            NotifyIndexChanged();
        }

        /// <summary>
        /// Calling MovePrevious and then MoveNext snaps the cursor to the first selected row at or
        /// after the current index, wrapping round. For example, with rows 3 and 7 selected and
        /// m_index 5, MovePrevious lands on 3 and MoveNext on 7. With m_index 7 it lands on 3 and
        /// then back on 7. With nothing selected, each move walks all 53 steps and returns to the
        /// starting index.
        /// </summary>
        public void NotifyIndexChanged()
        {
            if (m_index < 0 || m_index >= SlotCount)
            {
                Log.e(StringTable.jD() + m_index.ToString());
                m_index = 0;
            }

            MovePrevious();
            MoveNext();

            if (m_indexHolder != null)
            {
                m_indexHolder.A(m_index);
            }

            if (m_shortIndexHolder != null)
            {
                m_shortIndexHolder.A((short)m_index);
            }
        }

        /// <summary>
        /// Binding pulls the holder's stored value into the cursor through SetIndex, which snaps it
        /// to a selected row and writes the result back to the holders.
        /// </summary>
        public void BindIndexHolder(IntHolder holder)
        {
            m_indexHolder = holder;
            if (m_indexHolder != null)
            {
                SetIndex((short)m_indexHolder.A());
            }
        }

        public void BindShortHolder(ShortHolder holder)
        {
            m_shortIndexHolder = holder;
            if (m_shortIndexHolder != null)
            {
                SetIndex(m_shortIndexHolder.A());
            }
        }

        /// <summary>
        /// Always moves at least one step before testing the row. Stepping down from 0 wraps to 52,
        /// the last row. The step limit of SlotCount stops the loop when no row is selected,
        /// leaving the cursor where it started after a full circle.
        /// </summary>
        public void MovePrevious()
        {
            int stepCount = 0;

            do
            {
                m_index--;
                if (m_index < 0)
                {
                    m_index = 52;
                }
                stepCount++;
            }
            while (!m_items[m_index].IsMarkedSelected() && stepCount < SlotCount);

            if (m_indexHolder != null)
            {
                m_indexHolder.A(m_index);
            }

            if (m_shortIndexHolder != null)
            {
                m_shortIndexHolder.A((short)m_index);
            }
        }

        /// <summary>
        /// Mirror of MovePrevious: it steps up, wraps from SlotCount to 0, and stops on the first
        /// selected row or after SlotCount steps.
        /// </summary>
        public void MoveNext()
        {
            int stepCount = 0;

            do
            {
                m_index++;
                if (m_index >= SlotCount)
                {
                    m_index = 0;
                }
                stepCount++;
            }
            while (!m_items[m_index].IsMarkedSelected() && stepCount < SlotCount);

            if (m_indexHolder != null)
            {
                m_indexHolder.A(m_index);
            }

            if (m_shortIndexHolder != null)
            {
                m_shortIndexHolder.A((short)m_index);
            }
        }

        /// <summary>
        /// When start has a value, the search begins from it and the found index is written back
        /// through the ref. When start is null, the search continues from the current cursor and
        /// the ref stays null. A negative index becomes -1, so the first step lands on row 0. For
        /// example, start 52 steps to 53, which wraps to 0.
        /// </summary>
        public int AdvanceFrom(ref int? start)
        {
            int stepCount = 0;

            if (start.HasValue)
            {
                m_index = start.Value;
            }

            if (m_index < 0)
            {
                m_index = -1;
            }

            do
            {
                m_index++;
                if (m_index >= SlotCount)
                {
                    m_index = 0;
                }
                stepCount++;
            }
            while (!m_items[m_index].IsMarkedSelected() && stepCount < SlotCount);

            if (start.HasValue)
            {
                start = m_index;
            }

            if (m_indexHolder != null)
            {
                m_indexHolder.A(m_index);
            }

            if (m_shortIndexHolder != null)
            {
                m_shortIndexHolder.A((short)m_index);
            }
            return m_index;
        }

        /// <summary>
        /// Same search as the int overload, with the start and the result passed as short values.
        /// </summary>
        public short AdvanceFrom(ref short? start)
        {
            int stepCount = 0;

            if (start.HasValue)
            {
                m_index = start.Value;
            }

            if (m_index < 0)
            {
                m_index = -1;
            }

            do
            {
                m_index++;
                if (m_index >= SlotCount)
                {
                    m_index = 0;
                }
                stepCount++;
            }
            while (!m_items[m_index].IsMarkedSelected() && stepCount < SlotCount);

            if (start.HasValue)
            {
                start = (short)m_index;
            }

            if (m_indexHolder != null)
            {
                m_indexHolder.A(m_index);
            }

            if (m_shortIndexHolder != null)
            {
                m_shortIndexHolder.A((short)m_index);
            }
            return (short)m_index;
        }

        /// <summary>
        /// Loads the asset for the current row. The early return reuses an existing primary request
        /// only when asked and when its g() check passes. Old requests are cancelled before the
        /// path is built, so on any later failure both request fields are null. A failed primary
        /// load returns false. A missing or failed alternate load still returns true.
        /// </summary>
        public bool TryEquip(bool reuseLoaded)
        {
            if (reuseLoaded && m_primaryRequest != null && m_primaryRequest.g())
            {
                return true;
            }
            if ((object)m_device == null)
            {
                Log.e(StringTable.Text126());
                return false;
            }

            CancelRequests();
            string path = BuildAssetPath(0);
            if (StringUtil.A(path))
            {
                Log.e(StringTable.jd() + m_index.ToString() + StringTable.EO() + 0.ToString());
                return false;
            }

            bool loadToMemory = false;
            global::Core.CardPile.LoadMode loadMode = global::Core.CardPile.LoadMode.aXX;
            // The format check on the path picks the loading style. Two of its results switch to
            // loading into memory with the alternate mode, and any other result keeps the defaults
            // set above.
            global::Core.CardPile.ImageFormat check = global::Core.CardPile.A(path, global::Core.CardPile.ImageFormat.axF);
            if (check == global::Core.CardPile.ImageFormat.axf || check == global::Core.CardPile.ImageFormat.axG)
            {
                loadToMemory = true;
                loadMode = global::Core.CardPile.LoadMode.axb;
            }

            m_primaryRequest = new global::Core.CardPile(m_device, null, false);

            if (!m_primaryRequest.A(path, loadToMemory, loadMode))
            {
                m_primaryRequest = null;
                return false;
            }

            LoadoutItem currentItem = GetCurrentItem();
            if (currentItem != null)
            {
                // Records on the row whether its asset was loaded into memory.
                currentItem.IsSecondary = loadToMemory;
            }

            // Only non-phone devices try the alternate resource. BuildAssetPath(1) returns null
            // without logging when the definition has no alternate path, so a missing alternate is
            // treated as normal.
            if (!Toolkit.DeviceProfile.IsPhoneFamily())
            {
                string altPath = BuildAssetPath(1);
                if (altPath == null)
                {
                    return true;
                }

                m_secondaryRequest = new global::Core.CardPile(m_device, null, false);

                if (!m_secondaryRequest.A(altPath, loadToMemory, loadMode))
                {
                    m_secondaryRequest = null;
                    return true;
                }
            }

            return true;
        }

        public global::Core.CardPile GetPrimaryRequest()
        {
            return m_primaryRequest;
        }

        public global::Core.CardPile GetSecondaryRequest()
        {
            return m_secondaryRequest;
        }

        /// <summary>
        /// Calls e() on each live request and drops the reference. A second call does nothing
        /// because both fields are then null.
        /// </summary>
        public void CancelRequests()
        {
            if (m_primaryRequest != null)
            {
                m_primaryRequest.e();
                m_primaryRequest = null;
            }

            if (m_secondaryRequest != null)
            {
                m_secondaryRequest.e();
                m_secondaryRequest = null;
            }
        }

        public string GetItemTitle()
        {
            return GetKindTitle();
        }

        /// <summary>
        /// Only rows in the Tertiary slot have a path; all other rows give null. For a Tertiary
        /// row, the result is GetKindLabel for the current kind, so kinds without a label also give
        /// null.
        /// </summary>
        public string GetItemPath(bool logErrors = true)
        {
            if (!GetCurrentItem().IsTertiarySlot())
            {
                if (logErrors)
                {
                    Log.e(StringTable.jE());
                }
                return null;
            }

            return GetKindLabel(GetCurrentKind(), logErrors);
        }

        /// <summary>
        /// Requires a non-null GUI for which O() is true and ah() is false, and logs whichever
        /// check fails. It then writes one of two status strings, chosen by whether the current row
        /// is in the Septenary slot.
        /// </summary>
        public void WriteStatus(GuiManager gui)
        {
            if (gui == null)
            {
                Log.e(StringTable.gP());
                return;
            }

            if (!gui.O())
            {
                Log.e(StringTable.je());
                return;
            }

            if (gui.ah())
            {
                Log.e(StringTable.jF());
                return;
            }

            if (IsActive())
            {
                gui.B(StringTable.jf());
                return;
            }

            gui.B(StringTable.jG());
        }

        /// <summary>
        /// Each step must succeed before the next runs. The kind must map to an edition,
        /// UpdateChecker must accept the request, the current row must have a non-empty title, and
        /// a device must be set. The version check itself is deferred through CursorTools with the
        /// title captured in the callback.
        /// </summary>
        public void OpenDetailsPanel()
        {
            UpdateChecker.UpdateEdition edition;
            if (!TryGetIcon(out edition))
            {
                return;
            }

            if (!UpdateChecker.PrepareRequest(edition, 0f, UpdateChecker.UpdateMode.None))
            {
                return;
            }

            // GetItemTitle returns null for rows outside the Primary slot, for Primary rows of the
            // default kind that are neither Common nor Rare, and for kinds without a title, so the
            // method stops here in those cases.
            string path = GetItemTitle();
            if (StringUtil.A(path))
            {
                Log.e(StringTable.jg());
                return;
            }

            if ((object)m_device == null)
            {
                Log.e(StringTable.Text126());
                return;
            }

            CursorTools.A(m_device, 0, new CursorTools.NavigationOptions(() => UpdateChecker.CheckVersion(path, true)));
        }

        /// <summary>
        /// Launches immediately only when the device's NO.Rb flag is set and the instance is not
        /// interactive. Otherwise the launch is handed to CursorTools as a callback and runs later.
        /// </summary>
        public void ScheduleAction(string action)
        {
            if ((object)m_device == null)
            {
                Log.e(StringTable.Text126());
                return;
            }

            if (m_device.NO.Rb && !m_interactive)
            {
                LaunchAction(action);
                return;
            }

            CursorTools.A(m_device, 0, new CursorTools.NavigationOptions(() => LaunchAction(action)));
        }

        /// <summary>
        /// The install option is read from m_interactive when the launch actually runs, which for a
        /// deferred launch can be after a later SetInteractive call.
        /// </summary>
        private void LaunchAction(string action)
        {
            if ((object)m_device == null)
            {
                Log.e(StringTable.Text126());
                return;
            }

            Installer.InstallOption option = Installer.InstallOption.aKt;
            if (m_interactive)
            {
                option = Installer.InstallOption.aKU;
            }

            Installer.a(m_device, (GuiManager)null, (string)null, action, Installer.InstallMode.aKr, option);
        }

        /// <summary>
        /// Builds the asset path for variant 0, the main resource, or 1, the alternate resource.
        /// Any other variant is logged and gives null. A missing resource is logged only for
        /// variant 0, because TryEquip treats a missing alternate as normal.
        /// </summary>
        public string BuildAssetPath(int variant)
        {
            ItemDefinition definition = FindDefinition();
            if (definition == null)
            {
                return null;
            }

            string resource = null;
            if (variant == 0)
            {
                resource = definition.ResourcePath;
            }
            else if (variant == 1)
            {
                resource = definition.AltResourcePath;
            }
            else
            {
                Log.B((Log.LogEntry)null);
                return null;
            }

            if (resource == null || StringUtil.A(resource))
            {
                if (variant == 0)
                {
                    Log.e(StringTable.jH() + variant.ToString() + StringTable.Text34());
                }
                return null;
            }

            string path = StringTable.Text29();
            if (path == null)
            {
                return null;
            }

            // The path is assembled from two table strings followed by the definition's resource.
            path = StringTable.jh();
            path += StringTable.Text196();
            path += resource;

            // On explicit phones, for definitions with the dot-suffix flag set, the extension is
            // replaced. The path is cut at the last '.', excluding a dot at index 0 or at the very
            // end, and a table separator and suffix are appended. For example, "a/b.ext" has its
            // dot at index 3, becomes "a/b", and then gets both table strings added. No row in
            // m_definitions sets this flag.
            if (Toolkit.DeviceProfile.IsPhoneExplicit() && definition.UsesDotSuffix)
            {
                int dotIndex = -1;
                for (int i = path.Length - 1; i > 0; i--)
                {
                    if (path[i] == '.')
                    {
                        dotIndex = i;
                        break;
                    }
                }

                if (dotIndex > 0 && dotIndex < path.Length - 1)
                {
                    string suffix = StringTable.Text29();
                    if (suffix != null)
                    {
                        path = path.Substring(0, dotIndex);
                        path += StringTable.jI();
                        path += suffix;
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// Builds a help URL from m_baseUrl, a segment chosen by the first matching device check, a
        /// separator, the lower-case kind name and a closing table string. Devices matching none of
        /// the three checks are logged and get no URL. The result goes to ScheduleAction.
        /// </summary>
        public void OpenOnlineHelp()
        {
            string url = m_baseUrl;
            if (Toolkit.DeviceProfile.IsTouchOnly())
            {
                url += StringTable.ji();
            }
            else if (Toolkit.DeviceProfile.HasHighDensity())
            {
                url += StringTable.jJ();
            }
            else if (Toolkit.DeviceProfile.IsSmallScreen())
            {
                url += StringTable.jj();
            }
            else
            {
                Log.c((Log.LogEntry)null);
                return;
            }

            url += StringTable.gr();
            string kindName = GetCurrentItem().GetKind().ToString();
            url += kindName.ToLower();
            url += StringTable.jK();
            ScheduleAction(url);
        }

        /// <summary>
        /// Raises the share event with the lower-case kind name and the kind's category text when
        /// the event's a() check passes and the GUI is usable. Otherwise it logs and builds a URL
        /// from the app key, the kind name with its original casing and the user name, and passes
        /// that URL to ScheduleAction.
        /// </summary>
        public void ShareItem(GuiManager gui)
        {
            if (m_shareEvent.a() && gui != null && gui.O())
            {
                App.Options.ShareData.ShareRequest request = new App.Options.ShareData.ShareRequest() { baH = GetKindName(), bah = FindKindInfo().Category, baI = false };
                gui.A(m_shareEvent, (object)request);
                return;
            }

            Log.e(StringTable.jk());
            string kindName = GetCurrentItem().GetKind().ToString();
            string url = StringTable.jL() + m_appKey + StringTable.jl() + kindName + StringTable.jM() + m_userName;
            ScheduleAction(url);
        }

        /// <summary>
        /// Maps each kind to an edition. Explosive, although it has rows in m_items, falls to the
        /// default branch, which logs, sets Unset and returns false.
        /// </summary>
        public bool TryGetIcon(out UpdateChecker.UpdateEdition edition)
        {
            switch (GetCurrentItem().GetKind())
            {
                case ItemKind.Pistol:
                    edition = UpdateChecker.UpdateEdition.Trial;
                    return true;
                case ItemKind.Rifle:
                    edition = UpdateChecker.UpdateEdition.Basic;
                    return true;
                case ItemKind.Sniper:
                    edition = UpdateChecker.UpdateEdition.Standard;
                    return true;
                case ItemKind.Smg:
                    edition = UpdateChecker.UpdateEdition.Portable;
                    return true;
                case ItemKind.Lmg:
                    edition = UpdateChecker.UpdateEdition.Advanced;
                    return true;
                case ItemKind.Grenade:
                    edition = UpdateChecker.UpdateEdition.Team;
                    return true;
                case ItemKind.Knife:
                    edition = UpdateChecker.UpdateEdition.Premium;
                    return true;
                case ItemKind.Axe:
                    edition = UpdateChecker.UpdateEdition.Pro;
                    return true;
                case ItemKind.Bow:
                    edition = UpdateChecker.UpdateEdition.Business;
                    return true;
                case ItemKind.Staff:
                    edition = UpdateChecker.UpdateEdition.Enterprise;
                    return true;
                case ItemKind.Drone:
                    edition = UpdateChecker.UpdateEdition.Nightly;
                    return true;
                case ItemKind.Turret:
                    edition = UpdateChecker.UpdateEdition.Canary;
                    return true;
                case ItemKind.Mine:
                    edition = UpdateChecker.UpdateEdition.Legacy;
                    return true;
                case ItemKind.Trap:
                    edition = UpdateChecker.UpdateEdition.Custom;
                    return true;
                default:
                    Log.B((Log.LogEntry)null);
                    edition = UpdateChecker.UpdateEdition.Unset;
                    return false;
            }
        }

        /// <summary>
        /// Only Sniper, Lmg, Axe, Bow, Drone and Mine have labels. Any other kind gives null, with
        /// a log entry only when logErrors is true.
        /// </summary>
        public string GetKindLabel(ItemKind kind, bool logErrors)
        {
            switch (kind)
            {
                case ItemKind.Sniper:
                    return StringTable.jm();
                case ItemKind.Lmg:
                    return StringTable.jN();
                case ItemKind.Axe:
                    return StringTable.jn();
                case ItemKind.Bow:
                    return StringTable.jO();
                case ItemKind.Drone:
                    return StringTable.jo();
                case ItemKind.Mine:
                    return StringTable.jP();
                default:
                    if (logErrors)
                    {
                        Log.e(StringTable.jp() + kind.ToString() + StringTable.Text34());
                    }
                    return null;
            }
        }

        /// <summary>
        /// Calls with logging turned off, so asking about a kind without a label writes nothing to
        /// the log.
        /// </summary>
        public bool HasKindLabel()
        {
            if (GetKindLabel(GetCurrentKind(), false) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the current row is in the Senary or Septenary slot, the two tests made by
        /// IsDefaultCategory and IsActive.
        /// </summary>
        public bool NeedsAttention()
        {
            if (IsDefaultCategory())
            {
                return true;
            }
            if (IsActive())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Despite the name, this tests the current row's slot for Senary, not its category.
        /// </summary>
        public bool IsDefaultCategory()
        {
            return GetCurrentItem().IsSenarySlot();
        }

        /// <summary>
        /// Tests the current row's slot for Septenary. WriteStatus uses it to choose between its
        /// two status strings.
        /// </summary>
        public bool IsActive()
        {
            return GetCurrentItem().IsSeptenarySlot();
        }

        public bool IsOptional()
        {
            return GetCurrentItem().IsOctonarySlot();
        }

        public bool IsTransient()
        {
            return GetCurrentItem().IsDenarySlot();
        }

        public bool IsQuinaryMarked()
        {
            return GetCurrentItem().IsQuinarySlot();
        }

        /// <summary>
        /// Gives null for rows outside the Primary slot. It also gives null for a default-kind row
        /// whose category is Uncommon or Epic. For example, with default kind Sniper, the Sniper
        /// Uncommon Primary row has no title, while the Rifle Common Primary row gets one. Smg and
        /// Explosive fall to the default branch and also give null.
        /// </summary>
        public string GetKindTitle()
        {
            if (!GetCurrentItem().IsPrimarySlot())
            {
                return null;
            }

            if (!GetCurrentItem().IsBaseCategory() && GetCurrentItem().IsOfKind(m_defaultKind))
            {
                return null;
            }

            switch (GetCurrentKind())
            {
                case ItemKind.Pistol:
                    return StringTable.jQ();
                case ItemKind.Rifle:
                    return StringTable.jq();
                case ItemKind.Sniper:
                    return StringTable.jR();
                case ItemKind.Lmg:
                    return StringTable.jr();
                case ItemKind.Grenade:
                    return StringTable.jS();
                case ItemKind.Knife:
                    return StringTable.js();
                case ItemKind.Axe:
                    return StringTable.jT();
                case ItemKind.Bow:
                    return StringTable.jt();
                case ItemKind.Staff:
                    return StringTable.jU();
                case ItemKind.Drone:
                    return StringTable.ju();
                case ItemKind.Turret:
                    return StringTable.jV();
                case ItemKind.Mine:
                    return StringTable.jv();
                case ItemKind.Trap:
                    return StringTable.jW();
                default:
                    return null;
            }
        }

        private bool MatchesCurrentKind(KindInfo kindInfo)
        {
            return kindInfo.Kind == GetCurrentKind();
        }

        /// <summary>
        /// The kind must match exactly. The slot may match exactly, or the definition may use
        /// SlotType.Any, which covers the Primary, Secondary, Tertiary and Quaternary slots.
        /// </summary>
        private bool MatchesCurrentItem(ItemDefinition definition)
        {
            return GetCurrentItem().GetKind() == definition.Kind && GetCurrentItem().IsInSlot(definition.SlotType);
        }

        /// <summary>
        /// Per-kind text bundle. Tooltip and Footer default to null when omitted.
        /// </summary>
        public class KindInfo
        {
            public ItemKind Kind;
            public string Title;
            public string Category;
            public string Hint;
            public string Tooltip;
            public string Footer;

            public KindInfo(ItemKind kind, string title, string category, string hint, string tooltip = null, string footer = null)
            {
                Kind = kind;
                Title = title;
                Category = category;
                Hint = hint;
                Tooltip = tooltip;
                Footer = footer;
            }
        }

        /// <summary>
        /// Asset description for a kind and slot. Each sbyte argument counts as set when it is
        /// greater than zero. ScaleFactor is 1 in both cases, and the reduced-scale flag only
        /// lowers SecondaryScale from 1 to 0.7.
        /// </summary>
        public class ItemDefinition
        {
            public ItemKind Kind;
            public SlotType SlotType;
            public string ResourcePath;
            public string AltResourcePath;
            public bool IsStackable;
            public bool UsesDotSuffix;
            public float ScaleFactor;
            public float SecondaryScale;

            public ItemDefinition(ItemKind kind, SlotType slotType, string resourcePath, string altResourcePath, sbyte stackable, sbyte dotSuffix, sbyte reducedScale)
            {
                Kind = kind;
                SlotType = slotType;
                ResourcePath = resourcePath;
                AltResourcePath = altResourcePath;
                IsStackable = stackable > 0;
                UsesDotSuffix = dotSuffix > 0;
                if (reducedScale > 0)
                {
                    ScaleFactor = 1f;
                    SecondaryScale = 0.7f;
                    return;
                }
                ScaleFactor = 1f;
                SecondaryScale = 1f;
            }
        }

        /// <summary>
        /// One table row: fixed kind, category, slot and variant plus a mutable selection flag.
        /// IsSecondary is public and is written by TryEquip.
        /// </summary>
        public class LoadoutItem
        {
            public bool IsSecondary;
            private ItemKind m_kind;
            private ItemCategory m_category;
            private SlotType m_slot;
            private VariantKind m_variant;
            private bool m_selected;

            public LoadoutItem(ItemKind kind, ItemCategory category, SlotType slot, VariantKind variant)
            {
                m_kind = kind;
                m_category = category;
                m_slot = slot;
                m_variant = variant;
                IsSecondary = false;
                m_selected = false;
            }

            /// <summary>
            /// Ignores every variant other than Standard, so non-Standard rows stay unselected no
            /// matter which rule asks for them. Deselect, by contrast, always clears the flag.
            /// </summary>
            public void Select()
            {
                if (m_variant != VariantKind.Standard)
                {
                    return;
                }
                m_selected = true;
            }

            public void Deselect()
            {
                m_selected = false;
            }

            public bool IsMarkedSelected()
            {
                return m_selected;
            }

            public bool IsOfKind(ItemKind kind)
            {
                return m_kind == kind;
            }

            public bool IsInPrimaryGroup()
            {
                if (m_slot == SlotType.Primary)
                {
                    return true;
                }
                if (m_slot == SlotType.Secondary)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// The grouped slots are Primary, Secondary, Tertiary, Quaternary and Nonary.
            /// ApplyRules uses this set both to exclude rows in default mode and to choose which
            /// rows to prune.
            /// </summary>
            public bool IsInAnyGroup()
            {
                if (m_slot == SlotType.Primary)
                {
                    return true;
                }
                if (m_slot == SlotType.Secondary)
                {
                    return true;
                }
                if (m_slot == SlotType.Tertiary)
                {
                    return true;
                }
                if (m_slot == SlotType.Quaternary)
                {
                    return true;
                }
                if (m_slot == SlotType.Nonary)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Always false outside default mode. Inside it, each device check favours one slot:
            /// standard screens favour Primary, dense screens Nonary, and small screens Quaternary.
            /// High-density screens favour Secondary on non-widescreen phones and Tertiary on
            /// widescreen phones. More than one check can be true, so a row is accepted if any of
            /// them names its slot.
            /// </summary>
            public bool MatchesPlatformSlot()
            {
                if (!Toolkit.DeviceProfile.IsDefaultMode())
                {
                    return false;
                }
                if (Toolkit.DeviceProfile.IsStandardScreen() && m_slot == SlotType.Primary)
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.IsDense() && m_slot == SlotType.Nonary)
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.HasHighDensity() && !Toolkit.DeviceProfile.IsWidescreenPhone() && m_slot == SlotType.Secondary)
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.HasHighDensity() && Toolkit.DeviceProfile.IsWidescreenPhone() && m_slot == SlotType.Tertiary)
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.IsSmallScreen() && m_slot == SlotType.Quaternary)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// True for the Senary, Septenary and Tertiary slots.
            /// </summary>
            public bool IsInEquippedGroup()
            {
                if (IsSenarySlot() || IsSeptenarySlot() || IsTertiarySlot())
                {
                    return true;
                }
                return false;
            }

            public bool IsPrimarySlot()
            {
                return m_slot == SlotType.Primary;
            }

            public bool IsSecondarySlot()
            {
                return m_slot == SlotType.Secondary;
            }

            public bool IsTertiarySlot()
            {
                return m_slot == SlotType.Tertiary;
            }

            public bool IsQuaternarySlot()
            {
                return m_slot == SlotType.Quaternary;
            }

            public bool IsSenarySlot()
            {
                return m_slot == SlotType.Senary;
            }

            public bool IsSeptenarySlot()
            {
                return m_slot == SlotType.Septenary;
            }

            public bool IsOctonarySlot()
            {
                return m_slot == SlotType.Octonary;
            }

            public bool IsNonarySlot()
            {
                return m_slot == SlotType.Nonary;
            }

            public bool IsDenarySlot()
            {
                return m_slot == SlotType.Denary;
            }

            public bool IsQuinarySlot()
            {
                return m_slot == SlotType.Quinary;
            }

            /// <summary>
            /// Uses the same device-and-slot pairs as the first pass of ApplyRules. A row is
            /// required when its slot is the one some active device check favours, whatever its
            /// kind, category or selection.
            /// </summary>
            public bool IsRequiredSlot()
            {
                if (Toolkit.DeviceProfile.IsDefaultMode() && MatchesPlatformSlot())
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.IsLargeTablet() && IsSenarySlot())
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.IsTabletWide() && IsSeptenarySlot())
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.IsCompactPhone() && IsOctonarySlot())
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.IsDense() && IsNonarySlot())
                {
                    return true;
                }
                if (Toolkit.DeviceProfile.IsOutdoorDisplay() && IsDenarySlot())
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// SlotType.Any acts as a wildcard covering only Primary, Secondary, Tertiary and
            /// Quaternary. Rows in Quinary to Denary match only their exact slot.
            /// </summary>
            public bool IsInSlot(SlotType slot)
            {
                if (slot == m_slot)
                {
                    return true;
                }
                if (slot == SlotType.Any)
                {
                    if (IsInPrimaryGroup() || IsTertiarySlot() || IsQuaternarySlot())
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Only Epic counts here.
            /// </summary>
            public bool IsTopCategory()
            {
                if (m_category == ItemCategory.Epic)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Uncommon and Epic count as high. IsBaseCategory covers the other two categories,
            /// Common and Rare, so every row satisfies exactly one of the two.
            /// </summary>
            public bool IsHighCategory()
            {
                if (m_category == ItemCategory.Epic)
                {
                    return true;
                }
                if (m_category == ItemCategory.Uncommon)
                {
                    return true;
                }
                return false;
            }

            public bool IsBaseCategory()
            {
                if (m_category == ItemCategory.Common)
                {
                    return true;
                }
                if (m_category == ItemCategory.Rare)
                {
                    return true;
                }
                return false;
            }

            public ItemKind GetKind()
            {
                return m_kind;
            }

            public ItemCategory GetCategory()
            {
                return m_category;
            }

            public SlotType GetSlot()
            {
                return m_slot;
            }

            /// <summary>
            /// Joins the selection flag, kind, category, slot and variant with table separators,
            /// for log output.
            /// </summary>
            public override string ToString()
            {
                return BoolConverter.B(m_selected) + StringTable.Text72() + m_kind.ToString() + StringTable.Text31() + m_category.ToString() + StringTable.Text31() + m_slot.ToString() + StringTable.Text31() + m_variant.ToString();
            }
        }

        public enum ItemCategory
        {
            Common = 0,
            Uncommon = 1,
            Rare = 2,
            Epic = 3,
        }

        public enum VariantKind
        {
            Standard = 0,
            Alternate = 1,
            Upgraded = 2,
            Modified = 3,
            Prototype = 4,
            Limited = 5,
        }

        /// <summary>
        /// Wand and Shield have no rows in any table here, and None is never used as a row kind.
        /// </summary>
        public enum ItemKind
        {
            None = 0,
            Rifle = 1,
            Pistol = 2,
            Sniper = 3,
            Smg = 4,
            Lmg = 5,
            Grenade = 6,
            Explosive = 7,
            Knife = 8,
            Axe = 9,
            Bow = 10,
            Staff = 11,
            Wand = 12,
            Shield = 13,
            Drone = 14,
            Turret = 15,
            Mine = 16,
            Trap = 17,
        }

        /// <summary>
        /// Any appears only in m_definitions, as the wildcard understood by IsInSlot. Denary and
        /// Unassigned have no rows in m_items.
        /// </summary>
        public enum SlotType
        {
            Unassigned = 0,
            Primary = 1,
            Secondary = 2,
            Tertiary = 3,
            Quaternary = 4,
            Quinary = 5,
            Senary = 6,
            Septenary = 7,
            Octonary = 8,
            Nonary = 9,
            Denary = 10,
            Any = 11,
        }
    }
}
