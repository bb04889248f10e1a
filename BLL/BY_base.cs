using System;
using System.Data;
namespace MelraNor.BLL
{
	/// <summary>
	/// 业务逻辑类:BY_base
	/// </summary>
	public class BY_base
	{
		private readonly MelraNor.DAL.BY_base dal=new MelraNor.DAL.BY_base();
		public BY_base()
		{}
		#region  成员方法

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(MelraNor.Model.BY_base model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(MelraNor.Model.BY_base model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MelraNor.Model.BY_base GetModel(string url)
		{
			return dal.GetModel(url);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MelraNor.Model.BY_base GetModel(int id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetPage(string strWhere)
		{
			return dal.GetPage(strWhere);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetPage(string strWhere, int PageIndex, int PageSize)
		{
			return dal.GetPage(strWhere, PageIndex, PageSize);
		}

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
