/*
 * Declares an empty interface; implementing it requires providing no members.
 */
namespace App.Ui
{
    public interface INavigable
    {
    }
}
