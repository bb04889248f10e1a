/*
 * Serializable record of an administrator: a nullable id plus name and password strings, each
 * reached through a property that reads and writes its private field directly.
 */
using System;

namespace MelraNor.Model
{
    [Serializable]
    public class BY_admin
    {
        #region Model
        private int? _id;
        private string _admin;
        /// <summary>
        /// Stored exactly as assigned, with no transformation in the setter.
        /// </summary>
        private string _password;

        public int? Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 管理员名称
        /// </summary>
        public string admin
        {
            set { _admin = value; }
            get { return _admin; }
        }
        /// <summary>
        /// 管理员密码
        /// </summary>
        public string password
        {
            set { _password = value; }
            get { return _password; }
        }
        #endregion Model

    }
}
