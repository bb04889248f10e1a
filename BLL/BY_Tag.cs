/*
 * Passes paged tag queries straight to the data layer; the where text and order clause reach the
 * SQL unchanged, and PageIndex starts at 1.
 */
using System;
using System.Data;
namespace MelraNor.BLL
{
	/// <summary>
	/// 业务逻辑类:BY_Tag
	/// </summary>
	public class BY_Tag
	{
		private readonly MelraNor.DAL.BY_Tag dal=new MelraNor.DAL.BY_Tag();
		public BY_Tag()
		{}
		#region  成员方法

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetPage(string strWhere, int PageIndex, int PageSize, string orderBy)
		{
			return dal.GetPage(strWhere, PageIndex, PageSize, orderBy);
		}

		#endregion  成员方法
	}
}
