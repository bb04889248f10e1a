/*
 * Declares header, tag-list and footer user controls for the markup. Page_Load is empty, so
 * everything shown comes from the markup and those controls.
 */
using System;
using System.Web;

using MelraNor.Common;
using MelraNor.BasePage;
using MelraNor.BLL;
using MelraNor.Model;

namespace MelraNor.Web
{
    public class DownLoad : MelraNor.BasePage.MainPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected UcPage.Header Header1;
        protected UcPage.NewTag NewTag1;
        protected UcPage.HotTag HotTag1;
        protected UcPage.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {		
		
        }
	
    }
}
