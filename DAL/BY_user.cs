/*
 * Maps rows of the BY_user table to and from MelraNor.Model.BY_user through DbHelperOleDb,
 * covering insert, full-row update, delete and lookup by id, plus filtered lists. The insert
 * writes id from the model, so the caller supplies it. Every column, user_passwords included, is
 * copied between row and model as a plain value, with no change in this class. The list queries
 * name the eight columns instead of using *.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MelraNor.DBUtility;//Please add references
namespace MelraNor.DAL
{
	/// <summary>
	/// 数据访问类:BY_user
	/// </summary>
	public class BY_user
	{
		public BY_user()
		{}
		#region  基本方法




		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(MelraNor.Model.BY_user model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into BY_user(");
			strSql.Append("id,user_name,user_id,user_passwords,user_regtime,user_logintime,user_pic,user_sex)");
			strSql.Append(" values (");
			strSql.Append("@id,@user_name,@user_id,@user_passwords,@user_regtime,@user_logintime,@user_pic,@user_sex)");
			// The OLE DB provider binds by position, so these eight parameters must stay in the
			// same order as the column list above.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@user_name", OleDbType.VarChar,255),
					new OleDbParameter("@user_id", OleDbType.VarChar,255),
					new OleDbParameter("@user_passwords", OleDbType.VarChar,255),
					new OleDbParameter("@user_regtime", OleDbType.Date),
					new OleDbParameter("@user_logintime", OleDbType.Date),
					new OleDbParameter("@user_pic", OleDbType.VarChar,255),
					new OleDbParameter("@user_sex", OleDbType.VarChar,50)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.user_name;
			parameters[2].Value = model.user_id;
			parameters[3].Value = model.user_passwords;
			parameters[4].Value = model.user_regtime;
			parameters[5].Value = model.user_logintime;
			parameters[6].Value = model.user_pic;
			parameters[7].Value = model.user_sex;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(MelraNor.Model.BY_user model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column is overwritten from the model. The model should therefore be fully
			// filled, for example one taken from GetModel, or stored values such as user_regtime
			// are replaced by whatever the model holds.
			strSql.Append("update BY_user set ");
			strSql.Append("id=@id,");
			strSql.Append("user_name=@user_name,");
			strSql.Append("user_id=@user_id,");
			strSql.Append("user_passwords=@user_passwords,");
			strSql.Append("user_regtime=@user_regtime,");
			strSql.Append("user_logintime=@user_logintime,");
			strSql.Append("user_pic=@user_pic,");
			strSql.Append("user_sex=@user_sex");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@user_name", OleDbType.VarChar,255),
					new OleDbParameter("@user_id", OleDbType.VarChar,255),
					new OleDbParameter("@user_passwords", OleDbType.VarChar,255),
					new OleDbParameter("@user_regtime", OleDbType.Date),
					new OleDbParameter("@user_logintime", OleDbType.Date),
					new OleDbParameter("@user_pic", OleDbType.VarChar,255),
					new OleDbParameter("@user_sex", OleDbType.VarChar,50)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.user_name;
			parameters[2].Value = model.user_id;
			parameters[3].Value = model.user_passwords;
			parameters[4].Value = model.user_regtime;
			parameters[5].Value = model.user_logintime;
			parameters[6].Value = model.user_pic;
			parameters[7].Value = model.user_sex;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			// Removes the row with the given numeric id.
			strSql.Append("delete from BY_user ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MelraNor.Model.BY_user GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,user_name,user_id,user_passwords,user_regtime,user_logintime,user_pic,user_sex from BY_user ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			MelraNor.Model.BY_user model=new MelraNor.Model.BY_user();
			// Only the first row of the first table is mapped, and an id with no row gives null.
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				// Text columns are copied through ToString, so a NULL name, password, picture or
				// sex becomes "" rather than null.
				model.user_name=ds.Tables[0].Rows[0]["user_name"].ToString();
				model.user_id=ds.Tables[0].Rows[0]["user_id"].ToString();
				model.user_passwords=ds.Tables[0].Rows[0]["user_passwords"].ToString();
				// Date columns are parsed only when their text is non-empty, so a NULL leaves the
				// model's default. DateTime.Parse uses the current culture.
				if(ds.Tables[0].Rows[0]["user_regtime"].ToString()!="")
				{
					model.user_regtime=DateTime.Parse(ds.Tables[0].Rows[0]["user_regtime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["user_logintime"].ToString()!="")
				{
					model.user_logintime=DateTime.Parse(ds.Tables[0].Rows[0]["user_logintime"].ToString());
				}
				model.user_pic=ds.Tables[0].Rows[0]["user_pic"].ToString();
				model.user_sex=ds.Tables[0].Rows[0]["user_sex"].ToString();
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
			strSql.Append("select id,user_name,user_id,user_passwords,user_regtime,user_logintime,user_pic,user_sex ");
			strSql.Append(" FROM BY_user ");
			// A blank or whitespace-only strWhere selects all users. Otherwise the text follows
			// WHERE as raw SQL.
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
			if(Top>0)
			{
				// A Top of 0 or less leaves out TOP. For example, Top=5, an empty strWhere and
				// filedOrder "user_regtime desc" return the first five users in that order. ORDER
				// BY is always appended, so filedOrder must not be empty.
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" id,user_name,user_id,user_passwords,user_regtime,user_logintime,user_pic,user_sex ");
			strSql.Append(" FROM BY_user ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  基本方法
	}
}
