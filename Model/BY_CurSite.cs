/*
 * Plain holder for a site's URL, title, keywords and content strings.
 */
namespace MelraNor.Model
{
    public class BY_CurSite
    {

        public string siteUrl;
        public string siteTitle;
        public string siteKeywords;
        public string siteContent;
    }
}
