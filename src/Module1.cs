using System;
using System.Xml.Serialization;

internal partial class Module1
{
    /// <summary>
    /// Comparer for sorting clients by surname. It returns negative, zero or positive.
    /// String.Compare is culture-sensitive, and a null surname sorts before any other surname.
    /// </summary>
    internal static int compareSurnames(client clientA, client clientB)
    {
        return String.Compare(clientA.getSurname(), clientB.getSurname());
    }

    /// <summary>
    /// Comparer for sorting clients by delivery date, earliest first.
    /// </summary>
    internal static int compareDeliveryDates(client clientA, client clientB)
    {
        return DateTime.Compare(clientA.getDeliveryDate(), clientB.getDeliveryDate());
    }

    /// <summary>
    /// Comparer for sorting clients by handover date, earliest first.
    /// </summary>
    internal static int compareHandoverDates(client clientA, client clientB)
    {
        return DateTime.Compare(clientA.getHandoverDate(), clientB.getHandoverDate());
    }

    /// <summary>
    /// Swaps two characters in a zero-terminated byte string. The swap only happens when both
    /// positions lie before the terminator, so a short string is left unchanged rather than written
    /// past its end.
    /// </summary>
    internal static unsafe void switchLetters(sbyte* theString, int firstLetter, int secondLetter)
    {
        int n;

        sbyte* _Ptr = theString;
        // An empty string skips the scan and gives length 0, so no swap takes place.
        if (*theString != 0)
        {
            do
            {
                _Ptr = (sbyte*)(((byte*)(_Ptr)) + 1);
            } while (*_Ptr != 0);
        }

        n = (int)(((byte*)(_Ptr)) - ((byte*)(theString)));
        if ((firstLetter < n && secondLetter < n))
        {
            sbyte temp = *(theString + firstLetter);
            *(theString + firstLetter) = *(theString + secondLetter);
            *(theString + secondLetter) = temp;
        }
    }

    /// <summary>
    /// Scrambles the string in place when mixType is 1 and restores it when mixType is 2. Any other
    /// value does nothing. Swaps never change the length, so a swap skipped for a short string is
    /// skipped in both directions.
    /// </summary>
    internal static unsafe void mixStringLetters(sbyte* theString, int mixType)
    {
        int n;

        switch (mixType)
        {
            // Each block below repeats switchLetters inline, with the same bounds check.
            case 1:
                {
                    sbyte* _Ptr = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            _Ptr = (sbyte*)(((byte*)(_Ptr)) + 1);
                        } while (*_Ptr != 0);
                    }

                    n = (int)(((byte*)(_Ptr)) - ((byte*)(theString)));
                    // Example with "abcdef" (length 6): swapping 1 and 2 gives "acbdef", then
                    // swapping 2 and 5 gives "acfdeb". Every later pair needs a length above 12,
                    // so it is skipped.
                    if ((1 < n && 2 < n))
                    {
                        sbyte temp = *((theString + 1));
                        *((theString + 1)) = *((theString + 2));
                        *((theString + 2)) = temp;
                    }

                    sbyte* _Ptr1 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            _Ptr1 = (sbyte*)(((byte*)(_Ptr1)) + 1);
                        } while (*_Ptr1 != 0);
                    }

                    int n1 = (int)(((byte*)(_Ptr1)) - ((byte*)(theString)));
                    if ((2 < n1 && 5 < n1))
                    {
                        sbyte temp = *((theString + 2));
                        *((theString + 2)) = *((theString + 5));
                        *((theString + 5)) = temp;
                    }

                    sbyte* _Ptr2 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            _Ptr2 = (sbyte*)(((byte*)(_Ptr2)) + 1);
                        } while (*_Ptr2 != 0);
                    }

                    int n2 = (int)(((byte*)(_Ptr2)) - ((byte*)(theString)));
                    if ((3 < n2 && 18 < n2))
                    {
                        sbyte temp = *((theString + 3));
                        *((theString + 3)) = *((theString + 18));
                        *((theString + 18)) = temp;
                    }

                    sbyte* _Ptr3 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            _Ptr3 = (sbyte*)(((byte*)(_Ptr3)) + 1);
                        } while (*_Ptr3 != 0);
                    }

                    int n3 = (int)(((byte*)(_Ptr3)) - ((byte*)(theString)));
                    if ((4 < n3 && 12 < n3))
                    {
                        sbyte temp = *((theString + 4));
                        *((theString + 4)) = *((theString + 12));
                        *((theString + 12)) = temp;
                    }

                    sbyte* _Ptr4 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            _Ptr4 = (sbyte*)(((byte*)(_Ptr4)) + 1);
                        } while (*_Ptr4 != 0);
                    }

                    int n4 = (int)(((byte*)(_Ptr4)) - ((byte*)(theString)));
                    if ((5 < n4 && 30 < n4))
                    {
                        sbyte temp = *((theString + 5));
                        *((theString + 5)) = *((theString + 30));
                        *((theString + 30)) = temp;
                    }

                    sbyte* _Ptr5 = theString;
                    if (*theString != 0)
                    {
                        do
                        {
                            _Ptr5 = (sbyte*)(((byte*)(_Ptr5)) + 1);
                        } while (*_Ptr5 != 0);
                    }

                    int n5 = (int)(((byte*)(_Ptr5)) - ((byte*)(theString)));
                    if ((6 < n5 && 34 < n5))
                    {
                        sbyte temp = *((theString + 6));
                        *((theString + 6)) = *((theString + 34));
                        *((theString + 34)) = temp;
                    }

                    // These six pairs must stay the last steps of case 1, because case 2 undoes
                    // them first.
                    switchLetters(theString, 7, 20);
                    switchLetters(theString, 8, 31);
                    switchLetters(theString, 12, 32);
                    switchLetters(theString, 4, 33);
                    switchLetters(theString, 14, 16);
                    switchLetters(theString, 1, 17);
                    break;
                }

            // Applies the twelve swaps of case 1 in exactly reverse order. Each swap undoes
            // itself, but pairs share positions (for example 2 appears in 1/2 and 2/5), so the
            // order matters. With "acfdeb", swapping 2 and 5 and then 1 and 2 gives back "abcdef".
            case 2:
                {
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
