/*
 * Turns a round number into English ordinal text, such as 1st, 22nd or 13th, by choosing the
 * suffix from the number's last digits.
 */
namespace StickCricket.Logic.Utility {
    public static class RoundTextUtility {
        public static string GetRoundText (int round) {
            // Values of 9 or less, including 0 and negatives such as -2, which gives "-2th", go to
            // the switch. Larger values always have the two digits that getLastTwo indexes.
            if (round <= 9)
                return lessThenTen (round);
            return getLastTwo (round);
        }

        private static string lessThenTen (int round) {
            switch (round) {
                case 1:
                    return "1st";
                case 2:
                    return "2nd";
                case 3:
                    return "3rd";
                default:
                    return round + "th";
            }
        }

        private static string getLastTwo (int round) {
            string roundString = round.ToString ();
            char[] rountStringChar = roundString.ToCharArray ();
            char lastChar = rountStringChar[rountStringChar.Length - 1];
            char lastSecondChar = rountStringChar[rountStringChar.Length - 2];

            // A tens digit of 1 forces th, so 11, 12 and 113 give 11th, 12th and 113th, while 101
            // and 22 fall through to 101st and 22nd.
            if (lastSecondChar == '1') {
                return round + "th";
            }
            switch (lastChar) {
                case '1':
                    return round + "st";
                case '2':
                    return round + "nd";
                case '3':
                    return round + "rd";
                default:
                    return round + "th";
            }
        }
    }
}
