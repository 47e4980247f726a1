/*
 * Lists every value of enum T in the order Enum.GetValues returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class EnumHelper
{
    public static IEnumerable<T> GetEnumValues<T>()
    {
        return Enum.GetValues(typeof(T)).Cast<T>();
    }
}
