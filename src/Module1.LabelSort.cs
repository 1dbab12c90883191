// Module1.LabelSort.cs: sorting the item labels (36 bytes: item type at 0, name at 4, a word at
// 32) by name, as the find results show them.

using System;

unsafe internal partial class Module1
{
    const int LabelSize = 36;

    static mpl.ItemLabel_t* LabelAt(mpl.ItemLabel_t* aFirst, int aIndex) => (mpl.ItemLabel_t*)((byte*)aFirst + aIndex * LabelSize);

    /// <summary>
    /// The name order of the labels: by the text of their names, in the user's culture, without
    /// regard to case.
    /// </summary>
    static bool LabelNameLess(mpl.ItemLabel_t* aLeft, mpl.ItemLabel_t* aRight)
    {
        return string.Compare(ToManagedString(GetLabelText(aLeft)), ToManagedString(GetLabelText(aRight)), StringComparison.CurrentCultureIgnoreCase) < 0;
    }

    /// <summary>
    /// Swaps two labels: item type, name and the last word.
    /// </summary>
    internal static void SwapLabelValues(mpl.ItemLabel_t* aLeft, mpl.ItemLabel_t* aRight)
    {
        if (aLeft == aRight)
        {
            return;
        }
        int lSaved = *(int*)aLeft;
        *(int*)aLeft = *(int*)aRight;
        *(int*)aRight = lSaved;
        SwapNativeStrings(GetLabelText(aLeft), GetLabelText(aRight));
        lSaved = *(int*)((byte*)aLeft + 32);
        *(int*)((byte*)aLeft + 32) = *(int*)((byte*)aRight + 32);
        *(int*)((byte*)aRight + 32) = lSaved;
    }

    /// <summary>
    /// Orders three labels so that the middle one holds their median.
    /// </summary>
    internal static void MedianOfThreeLabels(mpl.ItemLabel_t* aFirst, mpl.ItemLabel_t* aMid, mpl.ItemLabel_t* aLast, mpl.ItemLabel_t.CompareLabelName_t aPred)
    {
        if (LabelNameLess(aMid, aFirst))
        {
            SwapLabelValues(aMid, aFirst);
        }
        if (LabelNameLess(aLast, aMid))
        {
            SwapLabelValues(aLast, aMid);
        }
        if (LabelNameLess(aMid, aFirst))
        {
            SwapLabelValues(aMid, aFirst);
        }
    }

    /// <summary>
    /// Moves the heap's top label to the last place of [aFirst, aLast) and restores the heap on
    /// the labels before it.
    /// </summary>
    internal static void PopLabelHeap(mpl.ItemLabel_t* aFirst, mpl.ItemLabel_t* aLast, mpl.ItemLabel_t.CompareLabelName_t aPred)
    {
        int lCount = (int)(((byte*)aLast - (byte*)aFirst) / LabelSize);
        if (lCount < 2)
        {
            return;
        }
        SwapLabelValues(aFirst, LabelAt(aFirst, lCount - 1));
        SiftLabelDown(aFirst, 0, lCount - 1);
    }

    static void SiftLabelDown(mpl.ItemLabel_t* aFirst, int aHole, int aCount)
    {
        while (true)
        {
            int lChild = 2 * aHole + 1;
            if (lChild >= aCount)
            {
                return;
            }
            if (lChild + 1 < aCount && LabelNameLess(LabelAt(aFirst, lChild), LabelAt(aFirst, lChild + 1)))
            {
                lChild++;
            }
            if (!LabelNameLess(LabelAt(aFirst, aHole), LabelAt(aFirst, lChild)))
            {
                return;
            }
            SwapLabelValues(LabelAt(aFirst, aHole), LabelAt(aFirst, lChild));
            aHole = lChild;
        }
    }

    /// <summary>
    /// Sorts [aFirst, aLast) by name: the labels are made a heap, then popped from it in turn.
    /// </summary>
    internal static void SortLabelsCore(mpl.ItemLabel_t* aFirst, mpl.ItemLabel_t* aLast, mpl.ItemLabel_t.CompareLabelName_t aPred, mpl.ItemLabel_t* aType)
    {
        int lCount = (int)(((byte*)aLast - (byte*)aFirst) / LabelSize);
        for (int lHole = lCount / 2 - 1; lHole >= 0; lHole--)
        {
            SiftLabelDown(aFirst, lHole, lCount);
        }
        SortLabelsTail(aFirst, aLast, aPred);
    }
}
