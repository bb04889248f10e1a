/*
 * Serializable subcategory record holding a nullable ID, its name text and the integer id of its
 * parent category.
 */
using System;

namespace MelraNor.Model
{
    /// <summary>
    /// sclass:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class BY_sclass
    {
        private int? _id;
        private string _sclass;
        /// <summary>
        /// Plain int, reading 0 when unset; a nullable ID copied in needs a null check first.
        /// </summary>
        private int _bclassid;

        public int? ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string sclass
        {
            set { _sclass = value; }
            get { return _sclass; }
        }
        /// <summary>
        /// 大分类id
        /// </summary>
        public int bclassid
        {
            set { _bclassid = value; }
            get { return _bclassid; }
        }

    }
}
