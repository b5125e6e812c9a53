/*
 * Stand-in for the program's hidden string table. It decodes nothing: each call returns a plain
 * token made from its number ("S" and the number), which is a valid XML name, so that keys, page
 * names and XPath lookups made with the same number meet.
 */
namespace StringResources
{
    internal static class StringDecoder
    {
        public static string GetString(int id)
        {
            return "S" + id;
        }
    }
}

namespace PXqjYdIxlOXKuo3TqG0
{
    internal static class StringDecoder
    {
        public static string GetString(int id)
        {
            return "P" + id;
        }
    }
}
