using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MelraNor.Common;

namespace MelraNor.Web.UcPage
{
    /// <summary>
    /// 热门标签
    /// </summary>
    public class HotTag : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Repeater RepeaterTag;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BLL.BY_Tag bll = new MelraNor.BLL.BY_Tag();
                RepeaterTag.DataSource = bll.GetPage("", 1, 30, "tagCount desc");
                RepeaterTag.DataBind();
            }
        }
    }
}
