namespace DataGetter
{
    /// <summary>
    /// Image fetcher that DataGetterForBusinessMall creates and keeps. Its phone and fax images are
    /// fetched through HTMLGetterWithCookie.getImage, in the page's cookie session, so nothing
    /// more is called on this class.
    /// </summary>
    public class ImageGetter
    {
    }
}
