/*
 * Reuses NewTag's listing; its constructor sets OrderBy before Page_Load, sorting by descending
 * tagCount.
 */
using System;

namespace MelraNor.Web.UcPage
{
    /// <summary>
    /// 热门标签：按使用次数排列
    /// </summary>
    public class HotTag : NewTag
    {
        public HotTag()
        {
            OrderBy = "tagCount desc";
        }
    }
}
