/*
 * Builds ComSourceItem objects, each pairing a content string with a delay, either one at a time
 * or as lists. Every overload ends up in Item(string, int), so the null check on content applies
 * to each list element too. The list overloads check the list itself first, then build a new list
 * in the input's order. They differ only in where each delay comes from: zero, one shared value,
 * or a parallel list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALNOVAN.IO;

namespace DALNOVAN.Config.Builder
{
    /// <summary>
    /// Turns command strings into ComSourceItems, each with a delay. The delay is 0 unless one is
    /// given.
    /// </summary>
    static class ComSourceItemBuilder
    {
        /// <summary>
        /// The delay is stored as given, with no range check, so negative values pass through
        /// unchanged.
        /// </summary>
        public static ComSourceItem Item(string content, int delay)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }
            return new ComSourceItem { Content = content, Delay = delay };
        }
        public static ComSourceItem Item(string content)
        {
            return Item(content, 0);
        }

        public static List<ComSourceItem> ItemList(List<string> contentList)
        {
            if (contentList == null)
            {
                throw new ArgumentNullException("contentList");
            }
            // An empty input list yields a new empty list, not null.
            List<ComSourceItem> retList = new List<ComSourceItem>();
            foreach (string content in contentList)
            {
                // A null string in the list throws ArgumentNullException from Item.
                retList.Add(Item(content));
            }
            return retList;
        }

        public static List<ComSourceItem> ItemList(List<string> contentList, int delay)
        {
            if (contentList == null)
            {
                throw new ArgumentNullException("contentList");
            }
            List<ComSourceItem> retList = new List<ComSourceItem>();
            foreach (string content in contentList)
            {
                // Every element gets the same delay; for example, ["a","b"] with 100 gives (a,100)
                // and (b,100).
                retList.Add(Item(content, delay));
            }
            return retList;
        }

        /// <summary>
        /// Delays are paired with contents by position, so both lists must be the same length.
        /// </summary>
        public static List<ComSourceItem> ItemList(List<string> contentList, List<int> delayList)
        {
            if (contentList == null)
            {
                throw new ArgumentNullException("contentList");
            }
            if (delayList == null)
            {
                throw new ArgumentNullException("delayList");
            }
            // The counts are compared before any item is built, so a mismatch throws without
            // returning a partial list.
            if (contentList.Count != delayList.Count)
            {
                throw new ArgumentException("contentList.Count != delayList.Count");
            }
            List<ComSourceItem> retList = new List<ComSourceItem>();
            for (int i = 0; i < contentList.Count; i++)
            {
                // Index i links the two lists; for example, ["a","b"] with [10,20] gives (a,10)
                // and (b,20).
                retList.Add(Item(contentList[i], delayList[i]));
            }
            return retList;
        }

    }
}
