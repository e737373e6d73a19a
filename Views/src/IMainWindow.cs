/*
 * Main-window contract for showing a page view in each area and retrieving the previous one.
 */
namespace Views
{
    public interface IMainWindow : System.ComponentModel.ISynchronizeInvoke
    {
       CommonTypes. IPageView getPrevPageView(ViewArea area);
       void showPageView(ViewArea area, CommonTypes.IPageView pv);
    }
}
