/*
 * Stores an integer given to the constructor on a field and exposes it read-only as Number; it
 * cannot change afterwards.
 */
using System;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Ordnungszahl eines Prioritaet-Werts (0 = niedrigste)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PriorityEnumNameAttribute : Attribute
    {
        public PriorityEnumNameAttribute(int number)
        {
            Number = number;
        }

        public int Number { get; private set; }
    }
}
