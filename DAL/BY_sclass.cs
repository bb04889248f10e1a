/*
 * Maps rows of the BY_sclass table (ID, sclass, bclassid) to and from MelraNor.Model.BY_sclass
 * through DbHelperOleDb, covering insert, update, delete and lookup by ID, plus filtered lists.
 * Unlike BY_base, the insert writes ID from the model, so the caller supplies it. Lists name their
 * three columns instead of using *.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MelraNor.DBUtility;//Please add references
namespace MelraNor.DAL
{
	/// <summary>
	/// 数据访问类:BY_sclass
	/// </summary>
	public class BY_sclass
	{
		public BY_sclass()
		{}
		#region  基本方法




		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(MelraNor.Model.BY_sclass model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into BY_sclass(");
			strSql.Append("ID,sclass,bclassid)");
			strSql.Append(" values (");
			strSql.Append("@ID,@sclass,@bclassid)");
			// The parameter order matches the column list because the OLE DB provider binds by
			// position, not by name.
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4),
					new OleDbParameter("@sclass", OleDbType.VarChar,200),
					new OleDbParameter("@bclassid", OleDbType.Integer,4)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.sclass;
			parameters[2].Value = model.bclassid;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(MelraNor.Model.BY_sclass model)
		{
			StringBuilder strSql=new StringBuilder();
			// All three columns, ID included, are rewritten from the model.
			strSql.Append("update BY_sclass set ");
			strSql.Append("ID=@ID,");
			strSql.Append("sclass=@sclass,");
			strSql.Append("bclassid=@bclassid");
			strSql.Append(" where ID=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4),
					new OleDbParameter("@sclass", OleDbType.VarChar,200),
					new OleDbParameter("@bclassid", OleDbType.Integer,4)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.sclass;
			parameters[2].Value = model.bclassid;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from BY_sclass ");
			strSql.Append(" where ID=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MelraNor.Model.BY_sclass GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,sclass,bclassid from BY_sclass ");
			strSql.Append(" where ID=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			MelraNor.Model.BY_sclass model=new MelraNor.Model.BY_sclass();
			// Query returns a DataSet. Only row 0 of its first table is mapped, and no row gives
			// null.
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL ID or bclassid reads back as "" and leaves the model's default value. A
				// NULL sclass becomes "".
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				model.sclass=ds.Tables[0].Rows[0]["sclass"].ToString();
				if(ds.Tables[0].Rows[0]["bclassid"].ToString()!="")
				{
					model.bclassid=int.Parse(ds.Tables[0].Rows[0]["bclassid"].ToString());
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
			strSql.Append("select ID,sclass,bclassid ");
			strSql.Append(" FROM BY_sclass ");
			// A blank or whitespace-only strWhere adds no WHERE. Any other value is inserted as
			// raw SQL text.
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
			// A Top above 0 adds TOP n. ORDER BY is always appended, so filedOrder must not be
			// empty.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,sclass,bclassid ");
			strSql.Append(" FROM BY_sclass ");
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
