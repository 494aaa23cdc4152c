/*
 * Converts loosely typed values into a requested type, falling back to a caller-supplied default,
 * and looks up XML elements by slash-separated child paths. ConvertOrDefault unwraps Nullable
 * targets and then picks one parse route: Int32, Double, Single, enum, or Convert.ChangeType for
 * anything else. None of these routes throws on bad input; each returns the default instead. The
 * two XML lookups share the same path splitting and optional skipping of a leading segment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

class ConversionHelper
{
    [System.Diagnostics.DebuggerStepThrough]
    public static T ConvertOrDefault<T>(Object value, T defaultValue)
    {
        if (value == null)
        {
            return defaultValue;
        }

        var underlyingType = Nullable.GetUnderlyingType(typeof(T));
        Type targetType = underlyingType;
        if (targetType == null)
        {
            targetType = typeof(T);
        }

        if (typeof(Int32).GetTypeInfo().IsAssignableFrom(targetType.GetTypeInfo()))
        {
            Int32 intValue;
            var result = default(Object);
            // Parsing goes through ToString, so a boxed 3.0 reads as "3" and gives 3, while "3.5"
            // fails Int32.TryParse and yields the default.
            if (Int32.TryParse(value.ToString(), out intValue))
            {
                result = intValue;
            }
            else
            {
                result = defaultValue;
            }
            return (T)result;
        }

        if (typeof(Double).GetTypeInfo().IsAssignableFrom(targetType.GetTypeInfo()))
        {
            Double doubleValue;
            var result = default(Object);
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Each of the two looked-up strings is replaced with the current culture's decimal
            // separator before parsing. This lets input written with either mark parse under the
            // running culture.
            if (Double.TryParse(value.ToString().Replace(Strings.Lookup(17213), separator).Replace(Strings.Lookup(17215), separator), out doubleValue))
            {
                result = doubleValue;
            }
            else
            {
                result = defaultValue;
            }
            return (T)result;
        }

        if (typeof(Single).GetTypeInfo().IsAssignableFrom(targetType.GetTypeInfo()))
        {
            Single floatValue;
            var result = default(Object);
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (Single.TryParse(value.ToString().Replace(Strings.Lookup(17213), separator).Replace(Strings.Lookup(17215), separator), out floatValue))
            {
                result = floatValue;
            }
            else
            {
                result = defaultValue;
            }
            return (T)result;
        }

        if (targetType.GetTypeInfo().IsEnum)
        {
            var result = default(Object);
            var enumValue = 0;
            // A numeric string counts only if it is a defined member. For CategoryCode, "18" falls
            // back to the default, while "-1" gives Invalid.
            if (Int32.TryParse(value.ToString(), out enumValue))
            {
                if (Enum.IsDefined(targetType, enumValue))
                {
                    result = Enum.ToObject(targetType, enumValue);
                }
                else
                {
                    result = defaultValue;
                }
            }
            else
            {
                // Enum.IsDefined matches names case-sensitively, so "Machine" gives
                // CategoryCode.Machine but "machine" falls back to the default, even though
                // Enum.Parse is asked to ignore case.
                if (Enum.IsDefined(targetType, value.ToString()))
                {
                    result = Enum.Parse(targetType, value.ToString(), true);
                }
                else
                {
                    result = defaultValue;
                }
            }
            return (T)result;
        }

        Object converted;
        try
        {
            // Convert.ChangeType targets the unwrapped type. Any conversion failure
            // yields defaultValue.
            converted = Convert.ChangeType(value, targetType);
        }
        catch (Exception)
        {
            converted = defaultValue;
        }
        return (T)converted;
    }

    /// <summary>
    /// Follows the path one child name at a time, always taking the first child of that name. It
    /// returns null as soon as a step is missing, and returns the start element itself when no
    /// segments remain.
    /// </summary>
    internal static XElement FindElement(XElement element, string path)
    {
        int skip;
        // When the path starts with the looked-up prefix, its first segment is taken to name the
        // start element itself and is not searched for as a child.
        if (path.StartsWith(Strings.Lookup(23958)))
        {
            skip = 1;
        }
        else
        {
            skip = 0;
        }

        var segments = path.Split(
            new Char[] { Convert.ToChar(47) },
            StringSplitOptions.RemoveEmptyEntries);
        var current = element;
        if (current != null)
        {
            foreach (var name in segments.Skip(skip))
            {
                current = current.Element(name);

                if (current == null)
                    break;
            }
        }
        return current;
    }

    internal static List<XElement> FindElements(XElement element, string path)
    {
        int skip;
        if (path.StartsWith(Strings.Lookup(23958)))
        {
            skip = 1;
        }
        else
        {
            skip = 0;
        }

        var segments = path.Split(
            new Char[] { Convert.ToChar(47) },
            StringSplitOptions.RemoveEmptyEntries);
        var current = element;
        var i = skip;
        // Every segment but the last is walked as a single child. For "a/b/c" it descends into a,
        // then b, and gathers every child named c.
        while (i < segments.Length - 1)
        {
            current = current.Element(segments[i]);

            if (current == null)
                break;
            i++;
        }
        if (current != null)
        {
            List<XElement> elements = new List<XElement>();

            if (segments.Length > 0)
                foreach (var child in current.Elements(segments[segments.Length - 1]))
                {
                    elements.Add(child);
                }

            // The list is empty when no child matches or the path has no segments; null is
            // returned only when an intermediate step is missing.
            return (elements);
        }

        return null;
    }
}
