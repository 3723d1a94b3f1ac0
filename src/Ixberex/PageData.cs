/*
 * Holds the format for page paths; a path fills its only placeholder.
 */
namespace Ixberex
{
    public class PageData
    {
        public static string PREFIX_PATH = "{0}";
    }
}
