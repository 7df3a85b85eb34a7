/*
 * Turns a hex rights code into four flags read from the leading digits of its binary form.
 */
using System;

namespace SoltaLix.Utilities
{
    public class UserRightsMgmt
    {
        public static bool[] UserRights(string RightsHexNumber)
        {
            bool[] retArr = new bool[4];
            string binaryNumber;

            // Example: "A" is 10, binary "1010", giving true, false, true, false; "3" pads to
            // "0011"; "1F" gives "11111", of which only the first four bits are read. Invalid hex
            // throws FormatException.
            binaryNumber = Convert.ToString(Convert.ToInt32(RightsHexNumber, 16), 2);

            if (binaryNumber.Length < 4)
            {
                for (int i = binaryNumber.Length; i < 4; i++)
                {
                    binaryNumber = "0" + binaryNumber;
                }
            }

            for (int i = 0; i < 4; i++)
            {
                if (binaryNumber.Substring(i, 1) == "0")
                {
                    retArr[i] = false;
                }
                else
                {
                    retArr[i] = true;
                }
            }
            return retArr;
        }
    }
}
