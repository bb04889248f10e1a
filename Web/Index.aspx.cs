/*
 * Home page that binds two repeaters from BY_base on the first request. RepeaterUp gets
 * GetPage("hei<>1 and up=1", 1, 3), and RepeaterSiteList gets GetPage("hei<>1", 1, 40). The second
 * query reuses the same DataTable variable after the first repeater has already bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MelraNor.Common;

namespace MelraNor.Web
{
    public class Index : MelraNor.BasePage.MainPage
    {

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected UcPage.Header Header1;
        protected UcPage.NewTag NewTag1;
        protected UcPage.HotTag HotTag1;
        protected System.Web.UI.WebControls.Repeater RepeaterUp;
        protected System.Web.UI.WebControls.Repeater RepeaterSiteList;
        protected UcPage.Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Binding only on the first request leaves postbacks to rebuild the repeaters from
            // view state instead of querying again.
            if (!IsPostBack)
            {
                bindData();              
            }
        }
        protected void bindData()
        {
            BLL.BY_base bll = new MelraNor.BLL.BY_base();
            DataTable dt = bll.GetPage("hei<>1 and up=1", 1, 3);
            // DataBind runs right after each DataSource is set, so reassigning dt afterwards does
            // not affect the first repeater.
            RepeaterUp.DataSource = dt;
            RepeaterUp.DataBind();
            dt = bll.GetPage("hei<>1", 1, 40);
            RepeaterSiteList.DataSource = dt;
            RepeaterSiteList.DataBind();
        }
        #region repeater 处理

        protected void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {


        }
        #endregion
    }
}
