/*
 * Holds a fixed pool of CardGroup slots, where Position counts how many leading slots are in use.
 * Capacity is set once, with a minimum of 1, and every slot is filled at construction. Enumeration
 * yields only the first Position slots, while the indexer, Refresh and Reset reach every slot.
 * CopyFrom mirrors another pile of equal capacity slot by slot and then takes over its Position.
 */
using System.Collections;
using System.Collections.Generic;

using CardsCore;
using Core;

namespace App.Sessions
{
    public partial class CardPile : IEnumerable<CardGroup>, IEnumerable
    {
        public CardPile(int capacity, Cards cards = null)
        {
            // A capacity below 1 is raised to 1 after the Log.B call, so every pile has at least
            // one slot.
            if (capacity < 1)
            {
                Log.B(null);

                capacity = 1;
            }

            this.cards = cards;
            Capacity = capacity;

            this.Groups = new CardGroup[Capacity];

            for (int index = 0; index < Groups.Length; index++)
            {
                this.Groups[index] = new CardGroup(this.cards, this, null);
            }

            Position = 0;
        }

        public void SetCards(Cards cards)
        {
            this.cards = cards;

            foreach (CardGroup group in this.Groups)
            {
                group.A(this.cards);
            }
        }

        public int GetPosition()
        {
            return Position;
        }

        public int GetCapacity()
        {
            return Capacity;
        }

        /// <summary>
        /// Position may equal Capacity, meaning all slots are in use. With a capacity of 4, the
        /// value 4 is accepted and 5 is rejected, leaving Position unchanged.
        /// </summary>
        public void SetPosition(int position)
        {
            if ((position < 0) || (position > Capacity))
            {
                Log.B(null);

                return;
            }

            Position = position;
        }

        public CardGroup this[int index]
        {
            get
            {
                // An out-of-range index returns null here, and the setter ignores it.
                if ((index < 0) || (index >= this.Capacity))
                {
                    Log.e(Resources.StringTable.Text94() + index.ToString() + Resources.StringTable.Text27() + this.Capacity.ToString() + Resources.StringTable.Text32());

                    return null;
                }

                return this.Groups[index];
            }
            set
            {
                if ((index < 0) || (index >= this.Capacity))
                {
                    Log.e(Resources.StringTable.Text94() + index.ToString() + Resources.StringTable.Text27() + this.Capacity.ToString() + Resources.StringTable.Text32());

                    return;
                }

                this.Groups[index] = value;
            }
        }

        public IEnumerator<CardGroup> GetEnumerator()
        {
            // Position is re-read on each step, so changing it during enumeration changes how many
            // slots are yielded; a Position of 0 gives an empty sequence.
            for (int index = 0; index < Position; index++)
            {
                yield return this.Groups[index];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public bool CopyFrom(CardPile source, bool activeOnly, bool option1 = true, bool option2 = true, bool option3 = true, bool option4 = true)
        {
            // Both failure checks return false before anything in this pile is changed.
            if (source == null)
            {
                Log.e(Resources.StringTable.Text95());

                return false;
            }

            if (source.GetCapacity() != this.GetCapacity())
            {
                Log.e(Resources.StringTable.Text96() + this.GetCapacity().ToString() + Resources.StringTable.Text97() + source.GetCapacity().ToString() + Resources.StringTable.Text34());

                return false;
            }

            // When both piles are empty, nothing is copied, not even slots beyond Position.
            if (activeOnly && (this.GetPosition() == 0) && (source.GetPosition() == 0))
            {
                return true;
            }

            if (activeOnly)
            {
                this.SetPosition(source.GetPosition());

                // For example, if the source Position is 2 and the capacity is 4, slots 0 and 1
                // are always copied, while slots 2 and 3 are copied only when the test below holds
                // for them.
                for (int index = 0; index < this.GetPosition(); index++)
                {
                    this.Groups[index].A(source.Groups[index], option1, option2, option3, option4);
                }

                for (int index = this.GetPosition(); index < this.GetCapacity(); index++)
                {
                    if ((source.Groups[index].w.NumCards > 0) || (source.Groups[index].w.NumCards != this.Groups[index].w.NumCards) || (source.Groups[index].w.MaxCards != this.Groups[index].w.MaxCards))
                    {
                        this.Groups[index].A(source.Groups[index], option1, option2, option3, option4);
                    }
                }
            }
            else
            {
                for (int index = 0; index < this.GetCapacity(); index++)
                {
                    this.Groups[index].A(source.Groups[index], option1, option2, option3, option4);
                }
            }

            // In the full-copy branch, this is the only place where Position is taken from the
            // source.
            this.SetPosition(source.GetPosition());

            return true;
        }

        public void Refresh()
        {
            foreach (CardGroup group in this.Groups)
            {
                group.V();
            }
        }

        public void Reset()
        {
            // Reset reaches every slot, including those at or beyond Position, before Position is
            // cleared.
            foreach (CardGroup group in this.Groups)
            {
                group.d(true);
            }

            this.Position = 0;
        }

        public override string ToString()
        {
            if (this.Capacity == 0)
            {
                return Resources.StringTable.Text98();
            }

            return this.Position.ToString() + Resources.StringTable.Text99() + this.Capacity.ToString();
        }

        private Cards cards;

        public readonly int Capacity;

        internal readonly CardGroup[] Groups;

        /// <summary>
        /// Writing this field directly skips the range check that SetPosition applies.
        /// </summary>
        public int Position;
    }
}
