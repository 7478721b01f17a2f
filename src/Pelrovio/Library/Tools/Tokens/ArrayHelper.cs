/*
 * Tells whether a sequence is null or holds no item.
 */
namespace Pelrovio.Library.Tools.Tokens;

public static class ArrayHelper
{
    public static bool IsNullOrEmpty<T>(this IEnumerable<T>? items)
    {
        return items == null || !items.Any();
    }
}
