/*
 * Declares RemoveItem, an internal class with no members.
 */
namespace ValdeNo
{
    class RemoveItem
    {
    }
}
