/*
 * A mutable value type holding two integers; assignment copies both fields.
 */
namespace App
{
    internal struct IntPair
    {
        public int FirstValue;
        public int SecondValue;
    }
}
