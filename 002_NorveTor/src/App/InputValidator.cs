/*
 * Validates user-entered text and numbers, turning each rejected input into an ArgumentException
 * whose message comes from StringResources. Every parser first handles null or whitespace-only
 * text: it either returns a default value when allowEmpty is set or throws InvalidInputMessage.
 * Otherwise it parses with the current culture's rules and checks the result against
 * caller-supplied bounds. The class holds no state beyond the two message strings, so calls can
 * come in any order.
 */
using System;
namespace App
{
    internal class InputValidator
    {
        /// <summary>
        /// Throws NegativeValueMessage when value is below the ConstantProvider threshold;
        /// otherwise it returns without effect.
        /// </summary>
        public static void EnsureNotNegative(int value)
        {
            if (value < ConstantProvider.c(1))
            {
                throw new ArgumentException(NegativeValueMessage);
            }
        }
        /// <summary>
        /// In normal mode the minimum is inclusive and the maximum exclusive: with minimum 1 and
        /// maximum 10, "9" returns 9 while "10" throws. With negative set, the bounds are checked
        /// against the negated value, but the un-negated result is returned.
        /// </summary>
        public static int ParseIntInRange(string text, int minimum, int maximum, bool allowEmpty, bool negative = false)
        {
            if (text == null || text.Trim().Length == 0)
            {
                if (allowEmpty)
                {
                    return ConstantProvider.c(1);
                }
                throw new ArgumentException(InvalidInputMessage);
            }
            int result = ConstantProvider.c(1);
            try
            {
                result = int.Parse(text);
            }
            catch (FormatException)
            {
                throw new ArgumentException(StringResources.a(179138));
            }
            catch (OverflowException)
            {
                // The overflow message always appends maximum, even when the text overflowed below
                // the minimum.
                throw new ArgumentException(StringResources.a(179174) + maximum);
            }
            if (negative)
            {
                if (result < ConstantProvider.c(1))
                {
                    throw new ArgumentException(StringResources.a(179131));
                }
                // Negating the parsed value lets the caller express bounds on the negative side,
                // which is why the message shows -minimum.
                if (-result < minimum)
                {
                    throw new ArgumentException(StringResources.a(179062) + -minimum);
                }
                if (-result <= maximum)
                {
                    return result;
                }
                // When maximum is 0, the message appends the ConstantProvider value instead of
                // -maximum.
                throw new ArgumentException(StringResources.a(179001) + ((maximum == 0) ? ConstantProvider.c(1) : (-maximum)));
            }
            if (result < minimum)
            {
                throw new ArgumentException(StringResources.a(178376) + minimum);
            }
            if (result >= maximum)
            {
                throw new ArgumentException(StringResources.a(179174) + maximum);
            }
            return result;
        }
        public static float ParseFloatInRange(string text, float minimum, float maximum, bool allowEmpty)
        {
            if (text == null || text.Trim().Length == 0)
            {
                if (allowEmpty)
                {
                    return ConstantProvider.e(0);
                }
                throw new ArgumentException(InvalidInputMessage);
            }
            // One character is swapped for another before parsing, so both forms reach float.Parse
            // the same way.
            text = text.Replace((char)ConstantProvider.c(63), (char)ConstantProvider.c(61));
            float result = ConstantProvider.e(0);
            try
            {
                result = float.Parse(text);
            }
            catch (FormatException)
            {
                throw new ArgumentException(StringResources.a(178323));
            }
            catch (OverflowException)
            {
                throw new ArgumentException(StringResources.a(178358) + maximum);
            }
            // The message for a below-minimum value depends on the value's sign and on how minimum
            // compares with the FormFactory thresholds. If none of the inner conditions hold,
            // nothing is thrown here and only the maximum check below decides.
            if (result < minimum)
            {
                if (result < ConstantProvider.e(0))
                {
                    if (minimum <= FormFactory.DefaultMinimum)
                    {
                        throw new ArgumentException(StringResources.a(178184));
                    }
                    throw new ArgumentException(StringResources.a(178650) + minimum);
                }
                if (minimum <= FormFactory.DefaultScoreMin)
                {
                    throw new ArgumentException(StringResources.a(178184));
                }
                if (minimum > FormFactory.DefaultMinimum)
                {
                    throw new ArgumentException(StringResources.a(178650) + minimum);
                }
            }
            // A maximum equal to the ConstantProvider sentinel turns off the upper check.
            // Otherwise the value must lie below maximum and also outside the tolerance band just
            // under it.
            if (maximum == ConstantProvider.e(41) || (!(result >= maximum) && !IsWithinTolerance(result, maximum)))
            {
                return result;
            }
            throw new ArgumentException(StringResources.a(179174) + maximum);
        }
        public static string GetTextOrEmpty(string text, bool allowEmpty)
        {
            if (text == null || text.Trim().Length == 0)
            {
                if (allowEmpty)
                {
                    return "";
                }
                throw new ArgumentException(InvalidInputMessage);
            }
            return text;
        }
        /// <summary>
        /// Behaves exactly like GetTextOrEmpty, including throwing on blank text when allowEmpty is
        /// false.
        /// </summary>
        public static string GetText(string text, bool allowEmpty)
        {
            return GetTextOrEmpty(text, allowEmpty);
        }
        /// <summary>
        /// Tests whether the absolute difference between the two values is strictly less than the
        /// tolerance, whatever their order. For example, 2.0 and 1.5 compare a difference of 0.5.
        /// </summary>
        public static bool IsWithinTolerance(float first, float second)
        {
            float tolerance = ConstantProvider.e(51);
            if (second > first)
            {
                return second - first < tolerance;
            }
            return first - second < tolerance;
        }
        /// <summary>
        /// Both messages are resolved once, when the type is initialized, and shared by every
        /// method that throws them.
        /// </summary>
        public readonly static string NegativeValueMessage = StringResources.a(178679);
        public readonly static string InvalidInputMessage = StringResources.a(178580);
    }
}
