/*
 * A hierarchical group whose items are maintenance objects, with no members of its own.
 */
using Zeitplaner.Business.Grouping;

namespace Zeitplaner.Business.Wartung
{
    public class WartungsObjectGroup : BaseHierarchicalGroup<WartungsObject>
    {
    }
}
