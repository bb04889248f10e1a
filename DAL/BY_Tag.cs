/*
 * Stores tags with a usage counter and reads them a page at a time. Add raises the counter of an
 * existing tag by one, or inserts a new row with count 1 and the current time. GetPage builds a
 * select over BY_Tag and lets DbHelperOleDb cut out the requested page.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MelraNor.DBUtility;//Please add references
namespace MelraNor.DAL
{
	/// <summary>
	/// 数据访问类:BY_Tag
	/// </summary>
	public class BY_Tag
	{
		public BY_Tag()
		{}
		#region  基本方法

		/// <summary>
		/// 增加一个标签，已存在的标签使用次数加1
		/// </summary>
		public void Add(string tagName)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update BY_Tag set tagCount=tagCount+1");
			strSql.Append(" where TagName=@TagName ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagName", OleDbType.VarChar,255)};
			parameters[0].Value = tagName;

			// An affected count above zero means the tag existed and was raised, so nothing is
			// inserted; zero falls through and creates the row.
			if (DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return;
			}

			MelraNor.Model.BY_Tag model = new MelraNor.Model.BY_Tag();
			model.TagName = tagName;
			model.tagCount = 1;
			model.AddTime = DateTime.Now;
			strSql=new StringBuilder();
			strSql.Append("insert into BY_Tag(");
			strSql.Append("TagName,tagCount,AddTime)");
			strSql.Append(" values (");
			strSql.Append("@TagName,@tagCount,@AddTime)");
			parameters = new OleDbParameter[] {
					new OleDbParameter("@TagName", OleDbType.VarChar,255),
					new OleDbParameter("@tagCount", OleDbType.Integer,4),
					new OleDbParameter("@AddTime", OleDbType.Date)};
			parameters[0].Value = model.TagName;
			parameters[1].Value = model.tagCount;
			parameters[2].Value = model.AddTime;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetPage(string strWhere, int PageIndex, int PageSize, string orderBy)
		{
			string fields = "*";
			string tableName = "BY_Tag";
			// An empty strWhere gives no filter; otherwise the text is appended after "where" as
			// it stands. With NewTag's call ("", 1, 30, "addtime desc"), the query is "select *
			// from BY_Tag order by addtime desc" and rows 1 to 30 come back.
			if (strWhere != "")
				tableName = tableName + " where " + strWhere;
			string orderString = "Id";
			string orderType = "order by " + orderBy;

			return DbHelperOleDb.ExecutePage(fields, tableName, orderString, orderType, PageIndex,
			                                 PageSize, null);
		}

		#endregion  基本方法
	}
}
