/*
 * Provides comparison functions that order client objects by surname, delivery date or handover
 * date, and an in-place scrambler for zero-terminated byte strings. switchLetters swaps two
 * positions once both fall inside the string, and mixStringLetters chains fixed swaps on it. Mode
 * 1 applies twelve swaps and mode 2 applies the same pairs in reverse order. Because a swap is its
 * own inverse and never changes the length, mode 2 restores a string scrambled by mode 1.
 */
using System;
using System.Xml.Serialization;

internal partial class Module1
{
    /// <summary>
    /// Has the (a, b) → int shape of Comparison&lt;client&gt;: negative when a's surname sorts
    /// first, zero when equal. String.Compare is culture-sensitive and orders a null surname before
    /// any text.
    /// </summary>
    internal static int compareSurnames(client clientA, client clientB)
    {
        return String.Compare(clientA.getSurname(), clientB.getSurname());
    }

    /// <summary>
    /// Orders by delivery date, earliest first; DateTime.Compare compares ticks only, ignoring
    /// Kind.
    /// </summary>
    internal static int compareDeliveryDates(client clientA, client clientB)
    {
        return DateTime.Compare(clientA.getDeliveryDate(), clientB.getDeliveryDate());
    }

    /// <summary>
    /// Same as compareDeliveryDates but keyed on the handover date.
    /// </summary>
    internal static int compareHandoverDates(client clientA, client clientB)
    {
        return DateTime.Compare(clientA.getHandoverDate(), clientB.getHandoverDate());
    }

    /// <summary>
    /// Swaps the bytes at two offsets, measuring the length first so a swap reaching into or past
    /// the terminator is skipped. For "ABCDE" (length 5), (1, 3) gives "ADCBE" while (1, 5) changes
    /// nothing.
    /// </summary>
    internal static unsafe void switchLetters(sbyte* theString, int firstLetter, int secondLetter)
    {
        int length;

        // Walks to the first zero byte; an empty string leaves end at the start, giving length 0
        // so no swap happens.
        sbyte* end = theString;
        if (*theString != 0)
        {
            do
            {
                end = end + 1;
            } while (*end != 0);
        }

        length = (int)(end - theString);
        // Only the upper bounds are tested; offsets are assumed non-negative.
        if (firstLetter < length && secondLetter < length)
        {
            sbyte temp = *(theString + firstLetter);
            *(theString + firstLetter) = *(theString + secondLetter);
            *(theString + secondLetter) = temp;
        }
    }

    /// <summary>
    /// Mode 1 scrambles, mode 2 undoes it, and any other mixType leaves the string untouched.
    /// </summary>
    internal static unsafe void mixStringLetters(sbyte* theString, int mixType)
    {
        int length;

        switch (mixType)
        {
            // The first six swaps repeat switchLetters inline: (1,2), (2,5), (3,18), (4,12),
            // (5,30), (6,34). The remaining six are calls.
            case 1:
                {
                    sbyte* end = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            end = end + 1;
                        } while (*end != 0);
                    }

                    length = (int)(end - theString);
                    // Reduces to length > 2, so strings of two bytes or fewer skip this swap.
                    if (1 < length && 2 < length)
                    {
                        sbyte temp = *(theString + 1);
                        *(theString + 1) = *(theString + 2);
                        *(theString + 2) = temp;
                    }

                    sbyte* end1 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            end1 = end1 + 1;
                        } while (*end1 != 0);
                    }

                    int length1 = (int)(end1 - theString);
                    if (2 < length1 && 5 < length1)
                    {
                        sbyte temp = *(theString + 2);
                        *(theString + 2) = *(theString + 5);
                        *(theString + 5) = temp;
                    }

                    sbyte* end2 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            end2 = end2 + 1;
                        } while (*end2 != 0);
                    }

                    int length2 = (int)(end2 - theString);
                    if (3 < length2 && 18 < length2)
                    {
                        sbyte temp = *(theString + 3);
                        *(theString + 3) = *(theString + 18);
                        *(theString + 18) = temp;
                    }

                    sbyte* end3 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            end3 = end3 + 1;
                        } while (*end3 != 0);
                    }

                    int length3 = (int)(end3 - theString);
                    if (4 < length3 && 12 < length3)
                    {
                        sbyte temp = *(theString + 4);
                        *(theString + 4) = *(theString + 12);
                        *(theString + 12) = temp;
                    }

                    sbyte* end4 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            end4 = end4 + 1;
                        } while (*end4 != 0);
                    }

                    int length4 = (int)(end4 - theString);
                    // Needs at least 31 bytes; shorter strings skip this and every later swap with
                    // a high offset, in both modes alike, since the length never changes.
                    if (5 < length4 && 30 < length4)
                    {
                        sbyte temp = *(theString + 5);
                        *(theString + 5) = *(theString + 30);
                        *(theString + 30) = temp;
                    }

                    sbyte* end5 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            end5 = end5 + 1;
                        } while (*end5 != 0);
                    }

                    int length5 = (int)(end5 - theString);
                    if (6 < length5 && 34 < length5)
                    {
                        sbyte temp = *(theString + 6);
                        *(theString + 6) = *(theString + 34);
                        *(theString + 34) = temp;
                    }

                    // Offset 4 is swapped again here after the earlier (4,12) swap, so the order
                    // of these steps matters for the result.
                    switchLetters(theString, 7, 20);
                    switchLetters(theString, 8, 31);
                    switchLetters(theString, 12, 32);
                    switchLetters(theString, 4, 33);
                    switchLetters(theString, 14, 16);
                    switchLetters(theString, 1, 17);
                    break;
                }

            case 2:
                {
                    // Replays the twelve mode 1 pairs from last to first, so each swap cancels its
                    // mirror. For example, (1,17) is undone first and (1,2) last.
                    switchLetters(theString, 1, 17);
                    switchLetters(theString, 14, 16);
                    switchLetters(theString, 4, 33);
                    switchLetters(theString, 12, 32);
                    switchLetters(theString, 8, 31);
                    switchLetters(theString, 7, 20);
                    switchLetters(theString, 6, 34);
                    switchLetters(theString, 5, 30);
                    switchLetters(theString, 4, 12);
                    switchLetters(theString, 3, 18);
                    switchLetters(theString, 2, 5);
                    switchLetters(theString, 1, 2);
                    break;
                }
        }
    }
}
