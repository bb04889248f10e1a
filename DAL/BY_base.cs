/*
 * Reads and writes rows of the BY_base table through the static DbHelperOleDb helper, mapping each
 * row to and from a MelraNor.Model.BY_base object. Add and Update run their row statement first,
 * then split the record's comma-separated keywords and pass each non-empty one to BY_Tag.Add.
 * Single-record lookups go by url or by id. The list and page methods put caller-supplied filter
 * and order text straight into the SQL. The class keeps no state, so each call builds its own SQL
 * text and parameter array.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MelraNor.DBUtility;//Please add references
namespace MelraNor.DAL
{
	/// <summary>
	/// 数据访问类:BY_base
	/// </summary>
	public class BY_base
	{
		public BY_base()
		{}
		#region  基本方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string url)
		{
			// Builds a count query on url. DbHelperOleDb.Exists decides what count means the
			// record exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from BY_base");
			strSql.Append(" where url=@url ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@url", OleDbType.VarChar,255)			};
			parameters[0].Value = url;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(MelraNor.Model.BY_base model)
		{
			StringBuilder strSql=new StringBuilder();
			// id is not in the column list, so the insert never takes an id from the model.
			strSql.Append("insert into BY_base(");
            strSql.Append("end_url,update_time,addtime,add_ip,dig,ClassId,good,comeTimes,url,title,content,keywords,hei,red,strong,up)");
			strSql.Append(" values (");
            strSql.Append("@end_url,@update_time,@addtime,@add_ip,@dig,@ClassId,@good,@comeTimes,@url,@title,@content,@keywords,@hei,@red,@strong,@up)");
			// The OLE DB provider binds parameters by position, not by name. This array must list
			// the sixteen parameters in the same order as the column list above, or values land in
			// the wrong columns.
			OleDbParameter[] parameters = {
					new OleDbParameter("@end_url", OleDbType.VarChar,255),
					new OleDbParameter("@update_time", OleDbType.Date),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@add_ip", OleDbType.VarChar,255),
					new OleDbParameter("@dig", OleDbType.Integer,4),
					new OleDbParameter("@ClassId", OleDbType.Integer,4),
					new OleDbParameter("@good", OleDbType.Integer,4),
					new OleDbParameter("@comeTimes", OleDbType.Integer,4),
					new OleDbParameter("@url", OleDbType.VarChar,255),
					new OleDbParameter("@title", OleDbType.VarChar,255),
					new OleDbParameter("@content", OleDbType.VarChar,0),
					new OleDbParameter("@keywords", OleDbType.VarChar,0),
					new OleDbParameter("@hei", OleDbType.Integer,4),
					new OleDbParameter("@red", OleDbType.Integer,4),
					new OleDbParameter("@strong", OleDbType.Integer,4),
                    new OleDbParameter("@up", OleDbType.Integer,4)};
			parameters[0].Value = model.end_url;
			parameters[1].Value = model.update_time;
			parameters[2].Value = model.addtime;
			parameters[3].Value = model.add_ip;
			parameters[4].Value = model.dig;
			parameters[5].Value = model.ClassId;
			parameters[6].Value = model.good;
			parameters[7].Value = model.comeTimes;
			parameters[8].Value = model.url;
			parameters[9].Value = model.title;
			parameters[10].Value = model.content;
			parameters[11].Value = model.keywords;
			parameters[12].Value = model.hei;
			parameters[13].Value = model.red;
			parameters[14].Value = model.strong;
			parameters[15].Value = model.up;

			// The row is inserted before any tag is recorded, so tags are written only after the
			// insert statement has run.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
			#region 标签记录
			// Keywords are split on commas without trimming. For example, "news,,sport, tv" gives
			// "news", "", "sport" and " tv": the empty entry is skipped and " tv" keeps its
			// leading space. A null keywords value makes Split throw, and by then the row has
			// already been inserted.
			string[] tags = model.keywords.Split(',');
			BY_Tag BT = new BY_Tag();

			for (int i = 0; i < tags.Length; i++)
			{
				if (tags[i]!="")
				{
					// Each non-empty piece is passed to BY_Tag.Add once per occurrence, so a
					// keyword listed twice is passed twice.
					BT.Add(tags[i]);
				}
				
			}
			#endregion


		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(MelraNor.Model.BY_base model)
		{
			StringBuilder strSql=new StringBuilder();
            // Only the columns named in this SET list are changed. addtime, dig, ClassId, good,
            // hei, red, strong and up keep their stored values whatever the model holds.
            strSql.Append("update BY_base set ");
            strSql.Append("end_url=@end_url,");
            strSql.Append("update_time=@update_time,");
            strSql.Append("add_ip=@add_ip,");
            strSql.Append("comeTimes=@comeTimes,");
            strSql.Append("url=@url,");
            strSql.Append("title=@title,");
            strSql.Append("content=@content,");
            strSql.Append("keywords=@keywords");
			strSql.Append(" where url=@url ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@end_url", OleDbType.VarChar,255),
					new OleDbParameter("@update_time", OleDbType.Date),
					new OleDbParameter("@add_ip", OleDbType.VarChar,255),
					new OleDbParameter("@comeTimes", OleDbType.Integer,4),
					new OleDbParameter("@url", OleDbType.VarChar,255),
					new OleDbParameter("@title", OleDbType.VarChar,255),
					new OleDbParameter("@content", OleDbType.VarChar,0),
					new OleDbParameter("@keywords", OleDbType.VarChar,0)};
			parameters[0].Value = model.end_url;
			parameters[1].Value = model.update_time;
			parameters[2].Value = model.add_ip;
			parameters[3].Value = model.comeTimes;
			parameters[4].Value = model.url;
			parameters[5].Value = model.title;
			parameters[6].Value = model.content;
			parameters[7].Value = model.keywords;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);

			#region 标签记录
			// Tags are handled the same way as in Add: every non-empty comma-separated keyword of
			// the new keywords goes to BY_Tag.Add. Nothing here removes tags that came from the
			// previous keywords.
			string[] tags = model.keywords.Split(',');
			BY_Tag BT = new BY_Tag();

			for (int i = 0; i < tags.Length; i++)
			{

				if (tags[i] != "")
				{
				    BT.Add(tags[i]);
				}
			}
			#endregion
		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
            StringBuilder strSql=new StringBuilder();
            // Delete locates the row by numeric id, while Update and GetModel(string) locate it by
            // url.
            strSql.Append("delete from BY_base ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MelraNor.Model.BY_base GetModel(string url)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select id,end_url,update_time,addtime,add_ip,dig,ClassId,good,comeTimes,url,title,content,keywords,hei,red,strong,up from BY_base ");
			strSql.Append(" where url=@url ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@url", OleDbType.VarChar,255)			};
			parameters[0].Value = url;

			MelraNor.Model.BY_base model=new MelraNor.Model.BY_base();
			// Only the first returned row is mapped. If several rows share the url, the others are
			// ignored.
			DataTable ds=DbHelperOleDb.ExecuteTable(CommandType.Text, strSql.ToString(),parameters);
			if(ds.Rows.Count>0)
			{
				// A database NULL turns into an empty string through ToString. Each numeric or
				// date column is therefore parsed only when the text is non-empty, and otherwise
				// keeps the fresh model's default value.
				if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=Convert.ToInt32(ds.Rows[0]["id"].ToString());
				}
				model.end_url=ds.Rows[0]["end_url"].ToString();
				if(ds.Rows[0]["update_time"].ToString()!="")
				{
					// DateTime.Parse reads the text made by ToString, and both steps follow the
					// current culture.
					model.update_time=DateTime.Parse(ds.Rows[0]["update_time"].ToString());
				}
				if(ds.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Rows[0]["addtime"].ToString());
				}
				model.add_ip=ds.Rows[0]["add_ip"].ToString();
				if(ds.Rows[0]["dig"].ToString()!="")
				{
					model.dig=int.Parse(ds.Rows[0]["dig"].ToString());
				}
				if(ds.Rows[0]["ClassId"].ToString()!="")
				{
					model.ClassId=int.Parse(ds.Rows[0]["ClassId"].ToString());
				}
				if(ds.Rows[0]["good"].ToString()!="")
				{
					model.good=int.Parse(ds.Rows[0]["good"].ToString());
				}
				if(ds.Rows[0]["comeTimes"].ToString()!="")
				{
					model.comeTimes=int.Parse(ds.Rows[0]["comeTimes"].ToString());
				}
				model.url=ds.Rows[0]["url"].ToString();
				model.title=ds.Rows[0]["title"].ToString();
				// Text columns are copied straight through, so a NULL becomes "" rather than null.
				model.content=ds.Rows[0]["content"].ToString();
				model.keywords=ds.Rows[0]["keywords"].ToString();
				if(ds.Rows[0]["hei"].ToString()!="")
				{
					model.hei=int.Parse(ds.Rows[0]["hei"].ToString());
				}
				if(ds.Rows[0]["red"].ToString()!="")
				{
					model.red=int.Parse(ds.Rows[0]["red"].ToString());
				}
				if(ds.Rows[0]["strong"].ToString()!="")
				{
					model.strong=int.Parse(ds.Rows[0]["strong"].ToString());
				}
				if(ds.Rows[0]["up"].ToString()!="")
				{
					model.up=int.Parse(ds.Rows[0]["up"].ToString());
				}
				return model;
			}
			else
			{
				// No matching row gives null rather than an empty model, so callers must check the
				// result before using it.
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MelraNor.Model.BY_base GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
            // This lookup uses the same column list and row mapping as GetModel(string), but keys
            // on id instead of url.
            strSql.Append("select id,end_url,update_time,addtime,add_ip,dig,ClassId,good,comeTimes,url,title,content,keywords,hei,red,strong,up from BY_base ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			MelraNor.Model.BY_base model=new MelraNor.Model.BY_base();
			DataTable ds=DbHelperOleDb.ExecuteTable(CommandType.Text, strSql.ToString(),parameters);
			if(ds.Rows.Count>0)
			{
				if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=Convert.ToInt32(ds.Rows[0]["id"].ToString());
				}
				model.end_url=ds.Rows[0]["end_url"].ToString();
				if(ds.Rows[0]["update_time"].ToString()!="")
				{
					model.update_time=DateTime.Parse(ds.Rows[0]["update_time"].ToString());
				}
				if(ds.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Rows[0]["addtime"].ToString());
				}
				model.add_ip=ds.Rows[0]["add_ip"].ToString();
				if(ds.Rows[0]["dig"].ToString()!="")
				{
					model.dig=int.Parse(ds.Rows[0]["dig"].ToString());
				}
				if(ds.Rows[0]["ClassId"].ToString()!="")
				{
					model.ClassId=int.Parse(ds.Rows[0]["ClassId"].ToString());
				}
				if(ds.Rows[0]["good"].ToString()!="")
				{
					model.good=int.Parse(ds.Rows[0]["good"].ToString());
				}
				if(ds.Rows[0]["comeTimes"].ToString()!="")
				{
					model.comeTimes=int.Parse(ds.Rows[0]["comeTimes"].ToString());
				}
				model.url=ds.Rows[0]["url"].ToString();
				model.title=ds.Rows[0]["title"].ToString();
				model.content=ds.Rows[0]["content"].ToString();
				model.keywords=ds.Rows[0]["keywords"].ToString();
				if(ds.Rows[0]["hei"].ToString()!="")
				{
					model.hei=int.Parse(ds.Rows[0]["hei"].ToString());
				}
				if(ds.Rows[0]["red"].ToString()!="")
				{
					model.red=int.Parse(ds.Rows[0]["red"].ToString());
				}
				if(ds.Rows[0]["strong"].ToString()!="")
				{
					model.strong=int.Parse(ds.Rows[0]["strong"].ToString());
				}
				if(ds.Rows[0]["up"].ToString()!="")
				{
					model.up=int.Parse(ds.Rows[0]["up"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM BY_base ");
			// strWhere goes after WHERE as raw SQL text. A blank or whitespace-only value selects
			// every row, and a null value makes Trim throw.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less leaves out TOP and returns all matching rows. For example,
			// Top=10, strWhere "ClassId=3" and filedOrder "id desc" build "select  top 10 *  FROM
			// BY_base  where ClassId=3 order by id desc".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
            strSql.Append(" * ");
			strSql.Append(" FROM BY_base ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so an empty value leaves a bare ORDER BY.
			strSql.Append(" order by " + filedOrder);
			return DbHelperOleDb.Query(strSql.ToString());
		}
		public DataTable GetPage(string strWhere)
		{
			// This unpaged variant returns every matching row, newest update_time first. It passes
			// null as the parameter set because the filter is inline text.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM BY_base ");
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);  
			}
            strSql.Append(" order by update_time desc ");
            return DbHelperOleDb.ExecuteTable(CommandType.Text, strSql.ToString(), null);


		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetPage(string strWhere, int PageIndex, int PageSize)
		{
			// The filter is folded into the table-name argument: strWhere "ClassId=3" gives
			// "BY_base where ClassId=3", and an empty string keeps the bare table name. "Id" and
			// the full ORDER BY clause are passed separately, and DbHelperOleDb.ExecutePage
			// decides how they form the page query.
			string fields = "*";
			string tableName = "BY_base";
			if (strWhere != "")
				tableName = tableName + " where " + strWhere;
			string orderString = "Id";
			string orderType = "order by update_time desc";

			return DbHelperOleDb.ExecutePage(fields, tableName, orderString, orderType, PageIndex,
			                                 PageSize,null);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetPage(string strWhere, int PageIndex, int PageSize,string orderBy)
		{
			string fields = "*";
			string tableName = "BY_base";
			if (strWhere != "")
				tableName = tableName + " where " + strWhere;
			string orderString = "Id";
			// Here orderBy is only the column list, and this overload adds the "order by" keywords
			// in front of it.
			string orderType = "order by "+orderBy ;

			return DbHelperOleDb.ExecutePage(fields, tableName, orderString, orderType, PageIndex,
											 PageSize, null);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetPage(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
			// This builds the same arguments as the two-argument paged form. It also returns the
			// total record and page counts through the out parameters, as ExecutePage fills them.
			string fields = "*";
			string tableName = "BY_base";
			if (strWhere != "")
				tableName = tableName + " where " + strWhere;
			string orderString = "Id";
            string orderType = "order by update_time desc";


			return DbHelperOleDb.ExecutePage(fields, tableName, orderString, orderType, PageIndex,
											 PageSize,out RecordCount,out PageCount, null);
		}

        public DataTable GetPage(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount,string OrderFields)
        {
            string fields = "*";
            string tableName = "BY_base";
            if (strWhere != "")
                tableName = tableName + " where " + strWhere;
            string orderString = "Id";
            // OrderFields is passed as the whole order clause. Unlike the orderBy overload, the
            // caller must include the "order by" keywords.
            string orderType = OrderFields;


            return DbHelperOleDb.ExecutePage(fields, tableName, orderString, orderType, PageIndex,
                                             PageSize, out RecordCount, out PageCount, null);
        }

		#endregion  基本方法

	}
}
