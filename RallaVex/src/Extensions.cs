/*
 * Runs the given action on each element of a sequence, in order, enumerating it once.
 */
using System;
using System.Collections.Generic;

namespace RallaVex
{
    static class Extensions
    {
        public static void All<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            foreach (var element in source)
                action(element);
        }
    }
}
