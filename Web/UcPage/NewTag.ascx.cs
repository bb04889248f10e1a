/*
 * Lists up to 30 tags in RepeaterTag, bound on first load only and sorted by OrderBy. The default
 * is newest first, and subclasses set another order in their constructor.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MelraNor.Common;

namespace MelraNor.Web.UcPage
{
    /// <summary>
    /// 最新标签
    /// </summary>
    public class NewTag : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Repeater RepeaterTag;
        /// <summary>
        /// 排序方式
        /// </summary>
        protected string OrderBy = "addtime desc";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BLL.BY_Tag bll = new MelraNor.BLL.BY_Tag();
                // OrderBy becomes the query's order by text unchanged, so it must be valid SQL for
                // BY_Tag.
                RepeaterTag.DataSource = bll.GetPage("", 1, 30, OrderBy);
                RepeaterTag.DataBind();
            }
        }
    }
}
