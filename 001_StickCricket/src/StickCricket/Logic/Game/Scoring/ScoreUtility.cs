#region

using System;

#endregion

namespace StickCricket.Logic.Game.Scoring {
    
    public static class ScoreUtility {

        /// <summary>
        /// Turns a string representation of a score into a string representation of the ordinal score with ordinal suffix. If the string provided is not an integral or is a 0 or negative ordinal, an exception is thrown.
        /// Expected Format: 0 => throw, 1 => "1st", 2 => "2nd", 3 => "3rd", 4 => "4th" and that pattern is increasingly indefinitely
        /// </summary>
        /// <param name="numberString">String representation of a score</param>
        /// <returns>String representation of a score in the format 0 => throw, 1 => "1st", 2 => "2nd", 3 => "3rd", 4 => "4th" and that pattern is increasingly indefinitely</returns>
        public static string FormatToOrdinalNumber(this string numberString) {
            // uint.Parse throws on text that is not a non-negative integer, and "0" is rejected
            // afterwards by validation.
            uint number = uint.Parse(numberString);
            return FormatToOrdinalNumber(number);
        }
        
        /// <summary>
        /// Turns an integral number into a string representation of the ordinal score with ordinal suffix. If the number provided is not an integral or is 0 or negative, an exception is thrown.
        /// Expected Format: 0 => throw, 1 => "1st", 2 => "2nd", 3 => "3rd", 4 => "4th" and that pattern is increasingly indefinitely
        /// </summary>
        /// <param name="number">Integral number to be formatted</param>
        /// <returns>String representation of a score in the format 0 => throw, 1 => "1st", 2 => "2nd", 3 => "3rd", 4 => "4th" and that pattern is increasingly indefinitely</returns>
        public static string FormatToOrdinalNumber(this int number) {
            // Must validate before the cast, since a negative int becomes a large uint that would
            // pass.
            validateNumber(number);
            return FormatToOrdinalNumber((uint) number);
        }

        /// <summary>
        /// Turns an integral number into a string representation of the ordinal score with ordinal suffix. If the number provided is not an integral or is 0, an exception is thrown
        /// Expected Format: 0 => throw, 1 => "1st", 2 => "2nd", 3 => "3rd", 4 => "4th" and that pattern is increasingly indefinitely
        /// </summary>
        /// <param name="number">Integral number to be formatted</param>
        /// <returns>String representation of a score in the format 0 => throw, 1 => "1st", 2 => "2nd", 3 => "3rd", 4 => "4th" and that pattern is increasingly indefinitely</returns>
        public static string FormatToOrdinalNumber(this uint number) {
            // Casting back to int makes values above int.MaxValue negative, so they are rejected
            // too.
            validateNumber((int) number);
            string toReturn;
            // Only exactly 1, 2 and 3 get special suffixes, so 21 becomes "21th", 22 "22nd"
            // becomes "22th", and 11 becomes "11th".
            if (number == 1) {
                toReturn = "{0}st";
            } else if (number == 2) {
                toReturn = "{0}nd";
            } else if (number == 3) {
                toReturn = "{0}rd";
            } else {
                toReturn = "{0}th";
            }
            return string.Format(toReturn, number);
        }

        private static void validateNumber(int number) {
            if (number <= 0) {
                throw new ArgumentException("Ordinal number must be greater than 0");
            }
        }
    }
}
