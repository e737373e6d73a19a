/*
 * Declares one parameterless call that asks a view to prepare its page.
 */
namespace CommonTypes
{
    public interface IPageView
    {
        void preparePageView();
    }
}
