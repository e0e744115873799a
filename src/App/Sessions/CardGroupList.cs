/*
 * Keeps a resizable array of CardGroup objects that all share one Cards reference, with this list
 * passed to each group as its owner. Negative counts are clamped to zero wherever an array is
 * sized. Groups are built only when slots are added, so resizing keeps the groups that survive.
 * SetCards pushes a new Cards object to every existing group, and groups created later pick up the
 * stored one.
 */
namespace App.Sessions
{
    public class CardGroupList
    {
        public CardGroupList(CardsCore.Cards cards = null, int groupCount = 0)
        {
            this.cards = cards;
            // A negative count such as -2 becomes 0, giving an empty array.
            this.CreateGroups(groupCount >= 0 ? groupCount : 0);
        }

        public void SetCards(CardsCore.Cards cards)
        {
            this.cards = cards;

            foreach (CardsCore.CardGroup group in Groups)
            {
                group.A(this.cards);
            }
        }

        /// <summary>
        /// Any groups already present are discarded, and each slot gets a fresh group built from
        /// the current cards.
        /// </summary>
        public void CreateGroups(int count)
        {
            Groups = new CardsCore.CardGroup[count >= 0 ? count : 0];

            for (int index = 0; index < Groups.Length; index++)
            {
                Groups[index] = new CardsCore.CardGroup(cards, this, null);
            }
        }

        public int GetGroupCount()
        {
            return Groups.Length;
        }

        /// <summary>
        /// The indexer does no bounds check, so an out-of-range index throws, unlike GetGroup,
        /// which returns null.
        /// </summary>
        public CardsCore.CardGroup this[int index]
        {
            get
            {
                return Groups[index];
            }
            set
            {
                Groups[index] = value;
            }
        }

        public CardsCore.CardGroup GetGroup(int index)
        {
            if (index >= 0 && index < Groups.Length)
            {
                return Groups[index];
            }

            return null;
        }

        public void SetGroupCount(int count)
        {
            // Returning early when the size is unchanged leaves the existing groups untouched.
            if (count == Groups.Length)
            {
                return;
            }

            int oldLength = Groups.Length;

            // For example, growing 3 groups to 5 keeps slots 0 to 2 and builds new groups in slots
            // 3 and 4; shrinking to 1 keeps only slot 0.
            System.Array.Resize(ref Groups, count >= 0 ? count : 0);

            if (Groups.Length > oldLength)
            {
                for (int index = oldLength; index < Groups.Length; index++)
                {
                    Groups[index] = new CardsCore.CardGroup(cards, this, null);
                }
            }
        }

        public void ResetAll()
        {
            foreach (CardsCore.CardGroup group in Groups)
            {
                group.d(true);
            }
        }

        public void ResizeAndReset(int count)
        {
            // Resizing comes first so that newly added groups also receive the d(true) call.
            this.SetGroupCount(count);

            this.ResetAll();
        }

        public void Clear()
        {
            // d(true) runs on the old groups before the array is replaced with an empty one.
            this.ResetAll();

            Groups = new CardsCore.CardGroup[0];
        }

        private CardsCore.Cards cards;

        internal CardsCore.CardGroup[] Groups;
    }
}
