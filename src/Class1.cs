/*
 * Declares an empty public class in the core namespace, with no members.
 */
namespace DataUsageMonitor.Core;

public class Class1
{
}
