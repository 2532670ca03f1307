/*
 * The kinds of string comparison that a compare rule can apply.
 */
namespace Zeitplaner.Business
{
    public enum CompareRuleOperator
    {
        Equals,
        Contains,
        StartsWith,
        EndsWith,
        Regex,
    }
}
