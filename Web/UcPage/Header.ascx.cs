/*
 * User control code-behind with no behavior of its own: Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using MelraNor.Common;

namespace MelraNor.Web.UcPage
{
    public class Header : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
    }
}
