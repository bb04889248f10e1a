/*
 * Edits the ShitWords config value, a "|"-separated word list, through one text box. Page_Load
 * shows the stored list on the first request. Button1_Click trims the input, strips separators
 * from both ends, saves it and rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MelraNor.Common;

namespace MelraNor.Web.Admin
{
    //屏蔽关键字
    public class Admin_ShitWords : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtShitWords;
        protected System.Web.UI.WebControls.Button Button1;        

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Label lbTitle = (Label)Master.FindControl("lbTitle");
                lbTitle.Text = "屏蔽关键字";
                bindData();
            }
        }

        private void bindData()
        {
            txtShitWords.Text = MelraNor.Common.XmlConfig.readparamConfig("ShitWords");
        }

        #region 更改关键字
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            //取值

            string words = txtShitWords.Text.Trim();
            // Only one leading "|" is removed, while TrimEnd removes every trailing one. So
            // "||a|b||" is saved as "|a|b".
            if (words.StartsWith("|"))
            {
                words = words.Substring(1);
            }
            words = words.TrimEnd('|');
            MelraNor.Common.XmlConfig.SaveXmlConfig("ShitWords", words);
            bindData();
        }
        #endregion
    }
}
