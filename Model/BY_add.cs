/*
 * Serializable record pairing a base id with a user id, both kept as strings, plus its own
 * nullable numeric id.
 */
using System;

namespace MelraNor.Model
{
    [Serializable]
    public class BY_add
    {
        #region Model
        private int? _id;
        /// <summary>
        /// Held as a string, so matching it against BY_base.id, an int?, needs a conversion first.
        /// </summary>
        private string _add_base_id;
        private string _add_user_id;

        public int? id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 添加的base id
        /// </summary>
        public string add_base_id
        {
            set { _add_base_id = value; }
            get { return _add_base_id; }
        }
        /// <summary>
        /// 添加的user id
        /// </summary>
        public string add_user_id
        {
            set { _add_user_id = value; }
            get { return _add_user_id; }
        }
        #endregion Model
    }
}
