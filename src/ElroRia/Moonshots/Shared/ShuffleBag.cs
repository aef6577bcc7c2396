/*
 * Hands out items in shuffled order, each stored entry once per pass. m_currentPosition marks the
 * last undrawn slot; each draw picks a slot below it, swaps the pick into that slot and moves the
 * mark down, so drawn items collect at the end of the list. Next() starts a new pass after the
 * last item. Next(out) returns false after a pass until ResetIndex runs. NextRandom ignores
 * passes.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
    [Serializable]
    public class ShuffleBag<TType>
    {
        protected List<TType> m_data;
        protected TType m_currentItem;
        protected System.Random m_random = new System.Random();
        protected int m_currentPosition = -1;

        public ShuffleBag()
        {
            m_data = new List<TType>();
        }

        int Capacity
        {
            get { return m_data.Capacity; }
        }

        public int Size
        {
            get { return m_data.Count; }
        }
        
        public void Clear()
        {
            m_data.Clear();
            ResetIndex();
        }
        
        public virtual void ResetIndex()
        {
            m_currentPosition = Size - 1;
        }

        /// <summary>
        /// Adding amount copies weights the item: amount 3 means three draws per pass. Each Add
        /// restarts the pass.
        /// </summary>
        public void Add(TType item, int amount = 1)
        {
            for (int i = 0; i < amount; i++)
            {
                m_data.Add(item);
            }

            ResetIndex();
        }

        public virtual TType Next()
        {
            // Next() needs a non-empty bag: on an empty one the mark is -1 and Random.Next throws
            // ArgumentOutOfRangeException.
            if (m_currentPosition == 0)
            {
                m_currentItem = m_data[m_currentPosition];
                ResetIndex();
                return m_currentItem;
            }

            // The upper bound is exclusive, so the pick lies in 0 to mark minus 1. With [a, b, c]
            // and mark 2, picking 0 gives a and leaves [c, b, a] with mark 1.
            int pos = m_random.Next(m_currentPosition);
            m_currentItem = m_data[pos];
            Swap(m_data, pos, m_currentPosition);
            m_currentPosition--;

            return m_currentItem;
        }

        public bool Next(out TType result)
        {
            result = default(TType);

            // A mark of -1 means the pass is used up or the bag is empty.
            if (m_currentPosition >= 0)
            {
                if (m_currentPosition == 0)
                {
                    m_currentItem = m_data[m_currentPosition];
                    m_currentPosition--;
                    result = m_currentItem;
                    return true;
                }

                int pos = m_random.Next(m_currentPosition);
                m_currentItem = m_data[pos];
                Swap(m_data, pos, m_currentPosition);
                m_currentPosition--;
                result = m_currentItem;
                return true;
            }

            return false;
        }

        public TType NextRandom()
        {
            // Can return the same item repeatedly; an empty bag throws when indexing.
            int pos = m_random.Next(Size);
            return m_data[pos];
        }

        public void Swap(IList<TType> list, int indexA, int indexB) 
        {
            TType tmp = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = tmp;
        }
    }
}
