using System.Collections.Generic;

namespace Quest.Tuning.Common
{
    /// <summary>A list of values (duplicates kept) with set-like helpers.</summary>
    public class TListOfElement<T>
    {
        private readonly List<T> FList = new List<T>();

        public TListOfElement()
        {
        }

        public TListOfElement(T[] aElement)
        {
            if (aElement != null)
                FList.AddRange(aElement);
        }

        public List<T> ListOfElement
        {
            get { return FList; }
        }

        /// <summary>True when any value of aList is in this list.</summary>
        public bool IsExistAny(TListOfElement<T> aList)
        {
            return aList != null && aList.FList.Exists(e => FList.Contains(e));
        }

        /// <summary>Appends the values of aList and returns this list.</summary>
        public TListOfElement<T> Add(TListOfElement<T> aList)
        {
            if (aList != null)
                FList.AddRange(aList.FList);
            return this;
        }

        /// <summary>Removes one occurrence of each value of aList.</summary>
        public void Remove(TListOfElement<T> aList)
        {
            if (aList != null)
                foreach (T vElement in aList.FList)
                    FList.Remove(vElement);
        }

        /// <summary>Removes every occurrence of the values of aList.</summary>
        public void RemoveAll(TListOfElement<T> aList)
        {
            if (aList != null)
                FList.RemoveAll(e => aList.FList.Contains(e));
        }
    }
}
